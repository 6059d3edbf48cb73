/// <summary>
/// Ads through MoPub: asks for consent, and shows the banner until the ads are bought away.
/// </summary>
public class Mediation
{
	public static readonly Mediation Instance = new Mediation();

	public void LoadConsent()
	{
		if (MoPubAndroid.CurrentConsentStatus != MoPubBase.Consent.Status.Consented)
			MoPubAndroid.ShowConsentDialog();
	}

	public void RequestBanner()
	{
		if (!InAppController.Instance.adsRemoved)
			MoPubAndroid.RequestBanner();
	}

	public void ShowBanner()
	{
		MoPubAndroid.ShowBanner(!InAppController.Instance.adsRemoved);
	}

	public void RevokeConsent()
	{
		MoPubAndroid.RevokeConsent();
	}
}
