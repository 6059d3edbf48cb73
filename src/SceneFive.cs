/*
 * t_shap plays the DOTween tweens with ids "16" and "18", and Escape returns to the mixing scene.
 * next1 plays the "sn" particles, waits 1.5 s, stores level 14 and loads "LoadingScreen 1".
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SceneFive : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

    private void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("watermelon_slice mixing");
		}
	}
    

	private void t_shap()
	{
		DOTween.Play("16");
        DOTween.Play("18");
	}

	private void next1()
	{
		StartCoroutine("wf");
	}

	IEnumerator wf()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.level = 14;
		Application.LoadLevel("LoadingScreen 1");
	}
}
