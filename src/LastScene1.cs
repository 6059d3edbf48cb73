/*
 * Works like LastScene without the cup sorting step: it sets the rate flag on start, Escape
 * returns to "slice", and its handlers reload, go to the menu or open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene1 : MonoBehaviour
{

	private void Start()
	{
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
			// Escape returns to the "slice" scene.
			Application.LoadLevel("slice");
		}
	}
	
	private void hbtn()
	{
		// Only the menu path destroys "bred"; replay and Escape leave it in place.
		Destroy(GameObject.Find("bred"));
		Application.LoadLevel("MainMenu");
	}

	private void ratebtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.summer.watermelon.ice.candy.slice.cupcake.kids.game");
	}

	private void replay()
	{

		Application.LoadLevel(Application.loadedLevel);

	}
}
