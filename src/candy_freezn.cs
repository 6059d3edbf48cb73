/*
 * Rebuilds the candy on a stick from the sprite names kept on GameManager.Instance, lets the
 * player swap the stick, and then moves on through a loading scene. Start copies each stored name
 * onto its tk2d sprite and, for the "6-Heart" shape, moves some layers to heart-specific spots.
 * stick_cg saves the picked stick back to GameManager.Instance.stick, which candytoping reads in
 * turn. Leaving forward sets the level to 8 before loading "LoadingScreen 1".
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class candy_freezn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print (GameManager.Instance.candy);
		GameObject.Find("sh").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candy);
		GameObject.Find("sgreen").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candygreen);
		GameObject.Find("redcolor").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyred);
		GameObject.Find("swhite").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candywhite);
		GameObject.Find("freez").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyfreez);
		GameObject.Find("s").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.stick);


		// The heart shape needs other offsets, so these objects jump straight to fixed world
		// positions (duration 0).
		if(GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name =="6-Heart")
		{
			GameObject.Find("swhite").transform.DOMove(new Vector3(5.361034f,-2.486656f,-0.3934065f),0);
			GameObject.Find("sgreen").transform.DOMove(new Vector3(5.420033f,-2.495912f,-0.7100726f),0);
			GameObject.Find("s").transform.DOMove(new Vector3(5.631f,-2.614f,-1.370216f),-1.370216f);
		}
	}
	public void stick_cg(Sprite s)
	{
		// The stick is shown at full scale at once, before its sprite changes.
		GameObject.Find("s").transform.DOScale(new Vector3(1f,1f,1f),0);
				
		GameObject.Find("s").GetComponent<tk2dSprite>().SetSprite (s.name);
		// The name is read back from the tk2d sprite, not from s, so the branch and the saved
		// value follow the sprite tk2d actually selected. Stick "3" has its own position and every
		// other stick shares one.
		if (GameObject.Find("s").GetComponent<tk2dSprite>().CurrentSprite.name == "3") {
			GameObject.Find("s").transform.DOMove (new Vector3 (5.631f, -2.614f, -1.370216f), 0);
		} else 
		{
			GameObject.Find("s").transform.DOMove (new Vector3 (-0.08f, -1.63f,0), 0);
		}

		// The next button slides to x 2.22 over 0.3 s, but only after a 2.5 s delay.
		GameObject.Find("next").transform.DOMoveX(2.22f,0.3f).SetDelay(2.5f);
		GameManager.Instance.stick = GameObject.Find("s").GetComponent<tk2dSprite>().CurrentSprite.name;
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		// The particle effect gets 1.5 s to show. The level is stored before the load so it is
		// already set when the loading scene starts.
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		GameManager.Instance.level = 8;
		Application.LoadLevel("LoadingScreen 1");
	}
	void down()
	{
		// DOTween.Play by id does nothing when no tween has that id, so "1" and "3" must match ids
		// set on tweens in the scene.
		Destroy (GameObject.Find ("f3"));
		DOTween.Play ("1");
		DOTween.Play ("3");
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("candy_stick");
			
		}
	}
	public void frd()
	{
		GameObject.Find ("f3").transform.DOScale(new Vector3 (1f, 1f, 1f), 0f);
	}
	public void cdf ()
	{
		GameObject.Find ("f4").transform.DOScale(new Vector3 (1f, 1f, 1f), 0f);
	}
}
