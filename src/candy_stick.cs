/*
 * Stick-picking step. Start restores the candy layers saved on GameManager, scrolls the "P" list
 * once and places the layers for the heart shape. Each pick in stick_cg positions "s" by the stick
 * and the base shape, saves the name to GameManager.Instance.stick for candy_freezn and
 * candytoping, and brings in the next button. Going forward sets the level to 7 and loads
 * "LoadingScreen 1", and Escape goes back to "candy_color".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class candy_stick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scrolls "P" from 0 to 1 on both axes over 2 s.
		StartCoroutine (AutoScroll (GameObject.Find ("P").GetComponent<ScrollRect> (), 0, 1, 2));
		print (GameManager.Instance.candy);
		GameObject.Find("sh").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candy);
		GameObject.Find("sgreen").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candygreen);
		GameObject.Find("redcolor").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyred);
		GameObject.Find("swhite").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candywhite);
		GameObject.Find("freez").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyfreez);
		if(GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name =="6-Heart")
		{
			GameObject.Find("sh").transform.DOMove(new Vector3(-0.07070241f,-1f,0),0);
			GameObject.Find("swhite").transform.DOMove(new Vector3(-0.08068771f,-1.56f,0),0);
			GameObject.Find("sgreen").transform.DOMove(new Vector3(-0.07513632f,-1.67f,0),0);
		}
		
	}
	/// <summary>
	/// After 0.5 s, each frame adds deltaTime / duration to t0 and lerps both axes. With duration 2
	/// at 60 fps, t0 grows by about 0.0083 per frame and the loop ends after about 120 frames. The
	/// last step can push t0 past 1, but Mathf.Lerp clamps t, so the list stops exactly at
	/// endPosition.
	/// </summary>
	private IEnumerator AutoScroll(ScrollRect scrollRect,           
		float startPosition,        
		float endPosition,          
		float duration)            
	{
		yield return new WaitForSeconds (0.5f);
		
		print ("L");
		float t0 = 0f;
		while (t0 < 1f)        
		{
			t0 += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp (startPosition, endPosition, t0);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp (startPosition, endPosition, t0);
			yield return null;
		}
	}

	/// <summary>
	/// Several zero-duration moves may target "s" in one call: first for stick "3", then for the
	/// heart shape, then the final pair below, which runs for every stick.
	/// </summary>
	public void stick_cg(Sprite s)
	{
		GameObject.Find("s").transform.DOScale(new Vector3(1f,1f,1f),0);

		GameObject.Find("s").GetComponent<tk2dSprite>().SetSprite (s.name);
		if (GameObject.Find("s").GetComponent<tk2dSprite>().CurrentSprite.name == "3") {
			GameObject.Find("s").transform.DOMove (new Vector3 (0.02f, -1.63f, 0), 0);
		}
		// On the heart shape, sticks other than "3" use DOLocalMove, so that target is relative to
		// the parent of "s" and not in world space.
		if (GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name =="6-Heart")
		{
			if(GameObject.Find ("s").GetComponent<tk2dSprite> ().CurrentSprite.name == "3")
			{
				GameObject.Find("s").transform.DOMove(new Vector3 (0.02f, -1.13f,0),0);
			}else
			{
				GameObject.Find ("s").transform.DOLocalMove(new Vector3(-0.08f, -1.16f,0), 0);
				Debug.Log ("value of  y");
			}
		}
		// This pair runs whatever the shape is, after the shape-specific moves above.
		if (GameObject.Find ("s").GetComponent<tk2dSprite> ().CurrentSprite.name == "3") {
			GameObject.Find ("s").transform.DOMove (new Vector3 (0.0570982f, -2.179063f, 0), 0);
		} else {
			GameObject.Find ("s").transform.DOMove (new Vector3 (-0.06772147f, -1.33f, 0), 0);
		}
		// The next button appears 2 s after a pick, half a second sooner than in candy_freezn.
		GameObject.Find("next").transform.DOMoveX(2.22f,0.3f).SetDelay(2f);
		GameManager.Instance.stick = GameObject.Find("s").GetComponent<tk2dSprite>().CurrentSprite.name;
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		// The level is set to 7 here, while candy_freezn sets 8, so the value tells the loading
		// scene which step was left.
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		GameManager.Instance.level = 7;
		Application.LoadLevel("LoadingScreen 1");
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("candy_color");
		
		}
	}
}
