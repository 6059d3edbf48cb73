/*
 * Runs a closing scene. On start it raises the "cup" sprite's sorting order, sets the shared
 * GameManager rate flag and starts a three-second coroutine. Its private handlers move to other
 * scenes or open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour
{

	private void Start()
	{
		GameObject.Find("cup").GetComponent<tk2dSprite>().SortingOrder = 3;
		GameManager.Instance.b_isRateCall = true;
		StartCoroutine("RateUsCall");
	}

	IEnumerator RateUsCall()
	{
		yield return new WaitForSeconds(3f);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// "cup" is destroyed after the load call because it survives scene loads.
			Application.LoadLevel("cuptoping");
			Destroy(GameObject.Find("cup"));
		}
	}
	


	private void next1()
	{
		StartCoroutine("wait1");
	}

	IEnumerator wait1()
	{
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("Scene1");
	}

	private void next()
	{
		StartCoroutine("wait");
	}

	IEnumerator wait()
	{
		// The "sn" particle effect plays first, and the 1.5-second wait lets it show before Scene1
		// replaces this scene.
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Scene1");
	}

	private void hbtn()
	{
		Destroy(GameObject.Find("cup"));
		Application.LoadLevel("MainMenu");
	}

	private void ratebtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.summer.watermelon.ice.candy.slice.cupcake.kids.game");
	}

	private void replay()
	{

		// Reloads whichever scene index is current, restarting this screen.
		Application.LoadLevel(Application.loadedLevel);

	}
}
