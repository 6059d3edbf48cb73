/*
 * Topping step. Start rebuilds the whole candy (shape, color layers, coating and stick) from the
 * names on GameManager. It applies the heart offsets first and then, for stick "3", its own stick
 * position. Separate handlers open the paint and icon panels. next loads "watermelon_slice" and
 * eat loads "candyeat", each after the 1.5 s particle effect, while Escape returns to
 * "candy_freezn".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class candytoping : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find("sh").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candy);
		GameObject.Find("sgreen").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candygreen);
		GameObject.Find("redcolor").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyred);
		GameObject.Find("swhite").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candywhite);
		GameObject.Find("freez").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.candyfreez);
		GameObject.Find("s").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.stick);

		if(GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name =="6-Heart")
		{
			GameObject.Find("swhite").transform.DOMove(new Vector3(0.02511122f,-0.3615323f,0),0);
			GameObject.Find("sgreen").transform.DOMove(new Vector3(0.02067731f,-0.5515324f,0),0);
			GameObject.Find("s").transform.DOMove(new Vector3(0.01146992f,-1.358198f,0),0);
		}
		// On a heart shape with stick "3", both this move and the heart move above target "s", in
		// that order.
		if (GameObject.Find ("s").GetComponent<tk2dSprite>().CurrentSprite.name =="3") 
		{
			GameObject.Find("s").transform.DOMove(new Vector3(0.1649338f,-1.979736f,0),0);	
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("candy_freezn");
			// The "sh" object is removed on the way back as well, as eatcup also does.
			Destroy (GameObject.Find ("sh"));
			
		}
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel("watermelon_slice");
	}
	void paint()
	{
		// Tween "27" plays and the paint panel slides to x 7 over 0.5 s; icon does the same with
		// tween "25" and x 6.
		DOTween.Play ("27");
		GameObject.Find ("paint").transform.DOMoveX (7f, 0.5f);
	}
	void icon()
	{
		DOTween.Play ("25");
		GameObject.Find ("icons").transform.DOMoveX (6f, 0.5f);
	}
	void eat()
	{
		StartCoroutine ("ei");
	}
	IEnumerator ei()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel("candyeat");
	}
	public void pin()
	{
		GameObject.Find ("p1").transform.DOScale (new Vector3 (1f, 1f, 1f), 0f);
	}
}
