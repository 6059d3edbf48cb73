/*
 * Cupcake decorating step. cup_cg, cup_bar, iccream_cg and sprinkle_cg each set one layer's sprite
 * and show it by scaling to 1, and some also hide placeholder objects by scaling them to 0.
 * Sprinkless stores only an index in GameManager.Instance.sprinkle, and the chosen sprites are not
 * saved here. eat5 plays the particle effect and loads "cupeat" after 1.5 s; Escape returns to
 * "cupcake1".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using Assets.ExtensionMethods;//Add Namespace of Component extension
public class cuptuping : MonoBehaviour {
	int i,j;
	Sprite s, bow,bl,bi;
	int u;
	// Use this for initialization
	void Start () {
	}

	public void Sprinkless(int selected)
	{
		GameManager.Instance.sprinkle =selected;
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("cupcake1");
			Destroy (GameObject.Find ("cup"));
		}
	}
	/// <summary>
	/// Shows "cup" and "cake1", hides "c1" and "cake" by zero scale, sets the cup sprite and plays
	/// tween "2".
	/// </summary>
	public void cup_cg(Sprite c)
	{
		i++;
		GameObject.Find("cup").transform.DOScale(new Vector3(1f,1f,1f),0);
		GameObject.Find("cake1").transform.DOScale(new Vector3(1f,1f,1f),0);
		GameObject.Find("c1").transform.DOScale(new Vector3(0f,0f,0f),0);
		GameObject.Find("cake").transform.DOScale(new Vector3(0f,0f,0f),0);
		GameObject.Find("cup").GetComponent<tk2dSprite>().SetSprite (c.name);
		DOTween.Play ("2");
	}	
	/// <summary>
	/// Same pattern for the second cup layer "cup1" with placeholder "c2", but with no tween.
	/// </summary>
	public void cup_bar(Sprite cr)
	{
		GameObject.Find("cup1").transform.DOScale(new Vector3(1f,1f,1f),0);
		GameObject.Find("c2").transform.DOScale(new Vector3(0f,0f,0f),0);
		GameObject.Find("cup1").GetComponent<tk2dSprite>().SetSprite (cr.name);

	}
	/// <summary>
	/// The cream is shown at once; tween "8" then plays by id.
	/// </summary>
	public void iccream_cg(Sprite b)
	{
		j++;
		GameObject.Find("cream").transform.DOScale(new Vector3(1f,1f,1f),0);
		GameObject.Find("cream").GetComponent<tk2dSprite>().SetSprite (b.name);

		DOTween.Play ("8");
	}
	 
	public void sprinkle_cg(Sprite s)
	{
		GameObject.Find("sp").transform.DOScale(new Vector3(1f,1f,1f),0);
		GameObject.Find("sp").GetComponent<tk2dSprite>().SetSprite (s.name);
	}
	/// <summary>
	/// sf and nof show and hide "f2" at once by scaling it to 1 or 0.
	/// </summary>
	public void sf()
	{
		GameObject.Find("f2").transform.DOScale(new Vector3(1f,1f,1f),0);
	}
	void eat5()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);
		Application.LoadLevel("cupeat");
	}
	IEnumerator AutoScroll(ScrollRect scrollRect,           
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
	/// C# picks the overload by its arguments; this one runs the coroutine on list "P" from 0 to 1
	/// over 2 s.
	/// </summary>
	public void AutoScroll()
	{
		StartCoroutine(AutoScroll(GameObject.Find ("P").GetComponent<ScrollRect>(), 0, 1, 2));
	}
	public void nof()
	{
		GameObject.Find("f2").transform.DOScale(new Vector3(0f,0f,0f),0);
	}
	public void crembtn()
	{
		DOTween.Play ("4");
	}
	public void top()
	{
		DOTween.Play ("5");
	}
	public void creff()
	{
		
		// Shakes the cream's scale for 0.5 s with strength 0.1, vibrato 3 and randomness 50.
		GameObject.Find("cream").transform.DOShakeScale(0.5f,0.1f,3,50f);
	}
}
