/// <summary>
/// In-app purchases through the app store; product 0 removes the ads.
/// </summary>
public class InAppController
{
	public static readonly InAppController Instance = new InAppController();

	string[] products = { "remove_ads" };
	public bool adsRemoved;

	public void BuyInAppProduct(int index)
	{
		if (AppStore.Buy(products[index]))
			Grant(products[index]);
	}

	public void RestorePurchases()
	{
		foreach (string product in AppStore.Restore())
			Grant(product);
	}

	void Grant(string product)
	{
		if (product != products[0])
			return;
		adsRemoved = true;
		Mediation.Instance.ShowBanner();
	}
}
