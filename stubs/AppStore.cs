// Stand-in for the app store's billing service, which can't be had here: it answers unpaid. Only
// a test's own call may put a product into Paid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppStore
{
	public static readonly HashSet<string> Paid = new HashSet<string>();

	// True when the product is paid for.
	public static bool Buy(string product)
	{
		Debug.Log("store: " + product + (Paid.Contains(product) ? " paid" : " not paid"));
		return Paid.Contains(product);
	}

	public static string[] Restore()
	{
		Debug.Log("store: " + Paid.Count + " purchases restored");
		return Paid.ToArray();
	}
}
