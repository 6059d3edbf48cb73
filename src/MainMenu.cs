/*
 * Main menu. Awake loads ad consent and requests a banner, and Start shows the banner and plays
 * the "sound" audio. Each frame, the revoke-consent object is shown only while consent is granted.
 */
using Amazon;
using DG.Tweening;
using TouchScript.Gestures;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject revokeConsent;

	private void Awake()
	{
		Mediation.Instance.LoadConsent();
		Mediation.Instance.RequestBanner();
	}

	private void Start()
	{
		Mediation.Instance.ShowBanner();
		GameObject.Find("sound").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Statuses other than Consented, Unknown and Denied leave revokeConsent in its last state.
	/// </summary>
	private void Update()
	{
		if (MoPubAndroid.CurrentConsentStatus == MoPubBase.Consent.Status.Consented)
		{
			revokeConsent.gameObject.SetActive(true);
		}
		else if (MoPubAndroid.CurrentConsentStatus == MoPubBase.Consent.Status.Unknown || MoPubAndroid.CurrentConsentStatus == MoPubBase.Consent.Status.Denied)
		{
			revokeConsent.gameObject.SetActive(false);
		}
	}

	public void gdpr()
	{
		Mediation.Instance.RevokeConsent();
	}

	private void _restore()
	{
		InAppController.Instance.RestorePurchases();
	}

	private void _remove()
	{
		InAppController.Instance.BuyInAppProduct(0);
	}

	private void play()
	{
		
		// Every scene sets its own level number before loading the same "LoadingScreen 1" scene: 1
		// here, and 2 to 5, 13 and 14 elsewhere.
		GameManager.Instance.level = 1;
		Application.LoadLevel("LoadingScreen 1");
	}

	private void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=7053224825526989886");
	}

	private void privacy()
	{
		Application.OpenURL("http://mimetra.com/PRIVACY%20POLICY-kiddy-kitchens.html");
	}

}
