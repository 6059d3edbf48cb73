// Stand-in for the MoPub ad SDK, which no registry serves: no ads are served here. Consent stays
// Unknown until the player agrees in the consent dialog.
using UnityEngine;

public class MoPubBase
{
	public static class Consent
	{
		public enum Status
		{
			Unknown,
			Denied,
			Consented
		}
	}
}

public class MoPubAndroid : MoPubBase
{
	public static Consent.Status CurrentConsentStatus;

	public static void ShowConsentDialog() => Debug.Log("MoPub: consent dialog shown");

	// The player's agreement in the consent dialog.
	public static void GrantConsent() => CurrentConsentStatus = Consent.Status.Consented;

	public static void RevokeConsent() => CurrentConsentStatus = Consent.Status.Denied;

	public static void RequestBanner() => Debug.Log("MoPub: banner requested");

	public static void ShowBanner(bool shown) => Debug.Log(shown ? "MoPub: banner shown (no ad served)" : "MoPub: banner hidden");
}
