/*
 * Runs a bowl-and-blender scene built from DOTween moves on objects found by name. Choosing a bowl
 * (bowl_bar, then bowl_cg) swaps the bowl sprites and brings the ingredient rects in. Each *_drage
 * handler plays a tween by id and makes an object draggable with Dragebowl. blender_btn raises the
 * blender bars and blender_cg swaps and returns the blender, while next shows particles before
 * loading level 13.
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SceneFour : MonoBehaviour
{

	// Use this for initialization
	private void Start()
	{
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(),
								0.0f,
								1.0f,
								2.0f));
	}
    private void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Scene1");
		}
	}


	int i;
	int j;
	private Sprite bowl_sprite;
	private Sprite front_sprite;
	private Sprite blender_sprite;

	private Sprite bi;
	/// <summary>
	/// Stores the chosen bowl sprite; bowl_bar must have set front_sprite first, or bowlinout reads a
	/// null sprite.
	/// </summary>
	public void bowl_cg(Sprite sprite)
	{
		bowl_sprite = sprite;
		
		StartCoroutine("bowlinout");
	}
	public void bowl_bar(Sprite sprite)
	{
        front_sprite = sprite;
		print("bow_bar name "+sprite.name);
	}

	/// <summary>
	/// The bowl leaves to x 7.91 in 0.5 s and, after 0.7 s, starts back to -0.18 with its new
	/// sprites, so the swap happens away from its resting place.
	/// </summary>
	IEnumerator bowlinout()
	{
		GameObject.Find("bowl").transform.DOMoveX(7.91f, 0.5f);
        yield return new WaitForSeconds(0.7f);
		GameObject.Find("bowl").transform.DOMoveX(-0.18f, 0.8f);
		GameObject.Find("bowl").GetComponent<tk2dSprite>().SetSprite(bowl_sprite.name);
		GameObject.Find("bowl_front").GetComponent<tk2dSprite>().SetSprite(front_sprite.name);
		yield return new WaitForSeconds(0.2f);
        // Once inactive, bowl_bar can no longer be found by GameObject.Find, which only returns
        // active objects.
        GameObject.Find("bowl_bar").SetActive(false);
		// The delays give this landing order: baking at 0.5 s, flour 1.0, salt 1.1, egg 1.5,
		// butter 1.7, sugar 1.9. Each jump lasts 0.5 s, so the last one lands 2.4 s after these
		// calls.
		GameObject.Find("baking_rect").transform.DOJump(new Vector3(1.94f, -0.68f, 1.0f), 1.5f, 1, 0.5f, false).SetDelay(0.5f);
		GameObject.Find("flour_rect").transform.DOJump(new Vector3(1.57f, -2.73f, 1.0f), 1.5f, 1, 0.5f,false).SetDelay(1f);
		GameObject.Find("egg_rect").transform.DOJump(new Vector3(2.4f, -1.82f, 1.0f), 1.5f, 1, 0.5f, false).SetDelay(1.5f);
		GameObject.Find("butter_rect").transform.DOJump(new Vector3(-2.14f,-3.01f, 1.0f), 1.5f, 1, 0.5f, false).SetDelay(1.7f);
		GameObject.Find("suger_rect").transform.DOJump(new Vector3(-2.4f,-1.2f, 1.0f), 1.5f, 1, 0.5f, false).SetDelay(1.9f);
		GameObject.Find("salt_rect").transform.DOJump(new Vector3(-2.47f,-1.95f, 1.0f), 1.5f, 1, 0.5f, false).SetDelay(1.1f);
		GameObject.Find("baking_bar").transform.DOMoveY(-3.9f, 0.2f);
		GameObject.Find("egg_bar").transform.DOMoveY(-3.9f, 0.2f);
		GameObject.Find("flour_bar").transform.DOMoveY(-3.9f, 0.2f);
		yield return new WaitForSeconds(0.8f);
		// Zero duration makes finger1 appear at full scale at once, 0.8 s after the jumps start,
		// while later jumps are still moving.
		GameObject.Find("finger1").transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
		GameObject.Find("finger1").GetComponent<Animator>().DOPlay();
	}
	public void blender_cg(Sprite b)
	{
		blender_sprite = b;
		StartCoroutine("blender_wait");
	}
	IEnumerator blender_wait()
	{
        // drage_blen runs when this 0.5 s move ends, 0.2 s before the blender starts back to 1.69
        // with the new sprite.
        GameObject.Find("blender").transform.DOMoveX(5.43f, 0.5f).OnComplete(drage_blen);
        yield return new WaitForSeconds(0.7f);
        DOTween.Play("15");
        GameObject.Find("blender").transform.DOMoveX(1.69f, 0.8f);
		GameObject.Find("blender").GetComponent<tk2dSprite>().SetSprite(blender_sprite.name);
        yield return new WaitForSeconds(0.5f);
		// -5.8 is below the -3.97 and -4.1 heights that blender_btn gives these bars, so they
		// return downward here.
		GameObject.Find("bar2").transform.DOMoveY(-5.8f, 0.1f);
		GameObject.Find("blenderbar").transform.DOMoveY(-5.8f, 0.1f);
	}


	public void blender_btn()
	{
		StartCoroutine(AutoScroll(GameObject.Find("P2").GetComponent<ScrollRect>(),
										0.0f,
										1.0f,
										2.0f));
		GameObject.Find("bar2").transform.DOMoveY(-3.970548f, 0.1f);
		GameObject.Find("blenderbar").transform.DOMoveY(-4.1f, 0.1f);
        GameObject.Find("bowl").transform.DOMoveX(-1.02f, 0.0f);
		GameObject.Find("blender_btn").transform.DOMoveX(4.46f, 0.2f).SetDelay(1f);
	}

	void drage_blen()
	{
		// Destroy takes effect at the end of the frame, so the new Drag is added before the old
		// one is gone.
		Destroy(GameObject.Find("blender").GetComponent<Drag>());
		GameObject.Find("blender").AddComponent<Drag>();
	}
	
	
	private void next()
	{
		StartCoroutine("wait");
	}

	IEnumerator wait()
	{
		GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.level = 13;
		Application.LoadLevel("LoadingScreen 1");
	}
	private void eg()
	{
        GameObject.Find("egg0").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("egg_layer").transform.DOScale(new Vector3(1f, 1f, 1f), 2f).SetDelay(2f);
		DOTween.Play("6");
	}
	/// <summary>
	/// AddComponent adds a new Dragebowl on every call, so calling a handler twice leaves two on
	/// the object.
	/// </summary>
	public void flour_drage()
	{
		DOTween.Play("3");
		GameObject.Find("flour_rect").AddComponent<Dragebowl>();
		
	}
	
	public void food_drage()
	{
		GameObject.Find("food_rect").AddComponent<Dragebowl>();
	}

	public void egg_drage()
	{
		DOTween.Play("7");
		GameObject.Find("egg_rect").AddComponent<Dragebowl>();
		GameObject.Find("egg0").AddComponent<Dragebowl>();
	}
	
	public void suger_drage()
	{
        DOTween.Play("8");
        GameObject.Find("spon").AddComponent<Dragebowl>();
	}

	public void salt_drage()
	{
		DOTween.Play("10");
		GameObject.Find("salt_rect").AddComponent<Dragebowl>();
	}

	public void butter_drage()
	{
		DOTween.Play("12");
		GameObject.Find("butter_rect").AddComponent<Dragebowl>();
	}

	/// <summary>
	/// t0 grows by deltaTime / duration each frame; at 60 fps with duration 2 that is about 0.0083,
	/// so roughly 120 frames. Mathf.Lerp clamps t0 at 1, so the last frame sets exactly
	/// endPosition.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect scrollRect,
							float startPosition,
							float endPosition,
							float duration)
	{
		yield return new WaitForSeconds(0.5f);
		print("L");
		float t0 = 0;
		while (t0 < 1)
		{
			t0 += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t0);
			yield return null;
		}
	}
}
