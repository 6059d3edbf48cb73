/*
 * Cupcake batter step. Start clears the saved bowl choice and scrolls list "P". A bowl pick runs
 * bowlinout, which swaps the bowl sprite while it is off screen, saves the bowl and front names to
 * GameManager, drops the bars and brings the ingredients in on staggered jumps. The blender pick
 * follows the same slide out, swap and slide back pattern. Each *_drage method plays a tween by id
 * and adds Dragebowl1 to one object, and next sets the level to 10 before loading "LoadingScreen
 * 1".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using Assets.ExtensionMethods;//Add Namespace of Component extension
public class cupcake : MonoBehaviour {
	int i,j;
	/// <summary>
	/// bowl_sprite, front_sprite and blender_sprite are set by the public pick handlers and read
	/// later inside the coroutines.
	/// </summary>
	Sprite bowl_sprite, front_sprite,blender_sprite,bi;
	// Use this for initialization
	void Start () {
		// The bowl choice is cleared on entry, so a later scene sees a bowl only if one is picked
		// here.
		GameManager.Instance.bowl_color = null;
		GameManager.Instance.bowl_front = null;
		StartCoroutine (AutoScroll (GameObject.Find ("P").GetComponent<ScrollRect> (), 0, 1, 2));
	}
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


	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Scene1");

		}
	}
	/// <summary>
	/// front_sprite is first read 0.7 s after bowlinout starts, so a bowl_bar call in that window
	/// is still picked up. If none came, front_sprite is null and reading its name throws.
	/// </summary>
	public void bowl_cg(Sprite sprite)
	{
		bowl_sprite = sprite;
		StartCoroutine ("bowlinout");
	}
	public void bowl_bar(Sprite sprite)
	{
		front_sprite = sprite;
	}
	/// <summary>
	/// The bowl slides out, gets its new sprite while off screen, then slides back. bowl_bar must
	/// have set front_sprite before this runs.
	/// </summary>
	IEnumerator bowlinout()
	{
		// The slide out takes 0.5 s and the wait is 0.7 s, so the sprite swap below happens with
		// the bowl off screen while it starts sliding back.
		GameObject.Find("bowl").transform.DOMoveX(7.91f,0.5f);
		yield return new WaitForSeconds (0.7f);
		GameObject.Find("bowl").transform.DOMoveX(-0.29f,0.8f);
		GameObject.Find("bowl").GetComponent<tk2dSprite>().SetSprite (bowl_sprite.name);
		GameManager.Instance.bowl_color = GameObject.Find("bowl").GetComponent<tk2dSprite>().CurrentSprite.name;
		Debug.Log ("bow_bar name " + GameManager.Instance.bowl_color);
		GameObject.Find("bowl_front").GetComponent<tk2dSprite>().SetSprite (front_sprite.name);
		GameManager.Instance.bowl_front = GameObject.Find("bowl_front").GetComponent<tk2dSprite>().CurrentSprite.name;
		Debug.Log ("bow_bar name " + GameManager.Instance.bowl_front);
		yield return new WaitForSeconds (0.2f);
		// GameObject.Find returns only active objects, so once this runs "bowl_bar" can no longer
		// be found by name.
		GameObject.Find("bowl_bar").SetActive(false);
		//baking
		GameObject.Find ("baking_rect").transform.DOJump (new Vector3 (1.94f, -0.68f, 1f), 1.5f,1, 0.5f).SetDelay(0.5f);
	//flour
		GameObject.Find ("flour_rect").transform.DOJump (new Vector3 (1.57f, -2.73f, 1f), 1.5f,1, 0.5f).SetDelay(1f);
	//egg
		GameObject.Find ("egg_rect").transform.DOJump (new Vector3 (2.57f, -1.82f, 1f), 1.5f,1, 0.5f).SetDelay(1.5f);
	//butter
		GameObject.Find ("butter_rect").transform.DOJump (new Vector3 (-2.14f, -3.01f, 1f), 1.5f,1, 0.5f).SetDelay(1.7f);

		// Each ingredient jumps once, 1.5 high, over 0.5 s. The delays, not the line order, set
		// the landing order: baking 0.5, flour 1.0, food 1.1, egg 1.5, milk 1.6, butter 1.7, sugar
		// 1.9 s.
		GameObject.Find ("milk_rect").transform.DOJump (new Vector3 (-2.55f, -0.66f, 1f), 1.5f,1, 0.5f).SetDelay(1.6f);

		GameObject.Find ("suger_rect").transform.DOJump (new Vector3 (-2.56f, -1.88f, 1f), 1.5f,1, 0.5f).SetDelay(1.9f);
		//food color
		GameObject.Find ("food_rect").transform.DOJump (new Vector3 (2.53f, -2.65f, 1f), 1.5f,1, 0.5f).SetDelay(1.1f);


		// These three bars drop to y -3.9 in 0.2 s and are not brought back in this class.
		GameObject.Find ("baking_bar").transform.DOMoveY (-3.9f, 0.2f);

		GameObject.Find ("egg_bar").transform.DOMoveY (-3.9f, 0.2f);

		GameObject.Find ("flour_bar").transform.DOMoveY (-3.9f, 0.2f);
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("finger").transform.DOScale (new Vector3 (1f, 1f, 1f), 0f);
		GameObject.Find ("finger").GetComponent<Animator> ().DOPlay ();
		yield return new WaitForSeconds (0.1f);
	}
	public void blender_cg(Sprite b)
	{
		blender_sprite = b;
		StartCoroutine ("blender_wait");
	}
	/// <summary>
	/// The blender slides out to x 5.43, and when that 0.5 s tween completes drage_blen runs. After
	/// 0.7 s, tween "15" plays and the blender returns to x 1.69 with its new sprite. After another
	/// 0.5 s both blender bars drop to y -5.8.
	/// </summary>
	IEnumerator blender_wait( )
	{
		GameObject.Find("blender1").transform.DOMoveX (5.43f, 0.5f).OnComplete (drage_blen);
		yield return new WaitForSeconds (0.7f);
	
		DOTween.Play ("15");
		GameObject.Find("blender1").transform.DOMoveX(1.69f,0.8f);
		GameObject.Find ("blender1").GetComponent<tk2dSprite> ().SetSprite (blender_sprite.name);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("bar2").transform.DOMoveY (-5.8f, 0.1f);
		GameObject.Find("blenderbar").transform.DOMoveY(-5.8f, 0.1f);
	}
	/// <summary>
	/// Scrolls "P1", raises the bars, moves the bowl to x -0.96 at once and slides this button away
	/// after 1 s.
	/// </summary>
	public void blender_btn()
	{
		StartCoroutine (AutoScroll (GameObject.Find ("P1").GetComponent<ScrollRect> (), 0, 1, 2));
		GameObject.Find("bar2").transform.DOMoveY (-3.970548f, 0.1f);
		GameObject.Find("blenderbar").transform.DOMoveY(-4.1f, 0.1f);
		GameObject.Find("bowl").transform.DOMoveX (-0.96f, 0);
		GameObject.Find ("blender_btn").transform.DOMoveX (4.46f, 0.2f).SetDelay (1f);
	}
	/// <summary>
	/// Removing and re-adding cakeDrag gives the blender a new instance whose fields start from
	/// their defaults.
	/// </summary>
	void drage_blen()
	{
		Destroy (GameObject.Find ("blender1").GetComponent<cakeDrag> ());
		GameObject.Find ("blender1").AddComponent<cakeDrag> ();
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	/// <summary>
	/// Level 10 is stored before the load, as the other steps do with their own numbers.
	/// </summary>
	IEnumerator wait()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds (1.5f);

		GameManager.Instance.level= 10 ;
		Application.LoadLevel("LoadingScreen 1");

	}
	/// <summary>
	/// The egg layer grows to full size over 2 s, but only after 2 s, so the egg animation plays
	/// first.
	/// </summary>
	void eg()
	{
		GameObject.Find("egg0").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("egg_layer").transform.DOScale(new Vector3(1f,1f,1f),2f).SetDelay(2f);
		DOTween.Play ("6");
	}
	public void flour_drage()
	{
		DOTween.Play ("3");
		GameObject.Find ("flour_rect").AddComponent<Dragebowl1> ();
	}
	public void food_drage()
	{
		DOTween.Play ("8");
		GameObject.Find ("food_rect").AddComponent<Dragebowl1> ();
	}
	public void egg_drage()
	{
		DOTween.Play ("7");
		GameObject.Find ("egg_rect").AddComponent<Dragebowl1> ();
		GameObject.Find ("egg0").AddComponent<Dragebowl1> ();
	}
	public void suger_drage()
	{
		DOTween.Play ("12");
		// The spoon object "spon", not "suger_rect", is made draggable for sugar.
		GameObject.Find ("spon").AddComponent<Dragebowl1> ();
	}
	public void butter_drage()
	{
		DOTween.Play ("14");
		GameObject.Find ("butter_rect").AddComponent<Dragebowl1> ();
	}
	public void milk_drage()
	{
		DOTween.Play ("10");
		GameObject.Find ("milk_rect").AddComponent<Dragebowl1> ();
	}
}
