/*
 * Final screen after eating. Start raises the "freez" sprite's sorting order to 7 and sets
 * b_isRateCall on GameManager. Buttons replay the current scene, go to "Scene1" or "MainMenu", or
 * open a store page, and several of these exits destroy "sh" before leaving.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class eatcup : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GameObject.Find ("freez").GetComponent<tk2dSprite> ().SortingOrder = 7;
		GameManager.Instance.b_isRateCall = true;
		StartCoroutine ("RateUsCall"); 

	}
	IEnumerator RateUsCall () {
	
		yield return new WaitForSeconds (3.0f);
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("candypaint");
			Destroy (GameObject.Find ("sh"));
		}
	}
	void next1()
	{
		Destroy (GameObject.Find ("sh"));
		StartCoroutine ("wait1");
	}
	IEnumerator wait1 ()
	{
		GameObject.Find ("sn").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel ("Scene1");

	}
	/// <summary>
	/// Unlike next1, this waits only 0.3 s, plays no particle effect and does not destroy "sh".
	/// </summary>
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait ()
	{
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("Scene1");
	}
	void hbtn()
	{
		Destroy (GameObject.Find ("sh"));
		Application.LoadLevel ("MainMenu");
	}
	void ratebtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.summer.watermelon.ice.candy.slice.cupcake.kids.game");
	}
	void replay()
	{
		// Reloads the scene that is loaded now, by its build index.
		Application.LoadLevel (Application.loadedLevel);
	}
}
