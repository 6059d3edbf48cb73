/*
 * Start clears the candy fields in GameManager and auto-scrolls panel "P". shap_cg and the colour
 * handlers set tk2d sprites and store the resolved sprite names in GameManager. next plays
 * particles and loads level 5.
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SceneThree : MonoBehaviour
{

	// Use this for initialization
	private void Start()
	{
		GameManager.Instance.candy = null;
		GameManager.Instance.candyred = null;
		GameManager.Instance.candygreen = null;
		GameManager.Instance.candyfreez = null;
		GameManager.Instance.candywhite = null;

		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(),
								0.0f, 
								1.0f, 
								2.0f));
	}


	/// <summary>
	/// Same as SceneFour's AutoScroll but with a 1.1 s wait before scrolling.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect scrollRect, 
							float startPosition, 
							float endPosition, 
							float duration)
	{
		yield return new WaitForSeconds(1.1f);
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

	public void shap_cg(Sprite s)
	{
        // Zero-duration scale shows the shape at once; "next" slides in only after 2 s.
        GameObject.Find("sh").transform.DOScale(new Vector3(1f, 1f, 1f), 0f);
        GameObject.Find("sh").GetComponent<tk2dSprite>().SetSprite(s.name);
		GameObject.Find("next").transform.DOMoveX(2.48f, 0.3f).SetDelay(2f);
		// The name read back from CurrentSprite, not s.name, is stored, so GameManager holds what
		// tk2d actually displays.
		GameManager.Instance.candy=GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name;
		print(GameManager.Instance.candy);
		GameObject.Find("sp2").GetComponent<ParticleSystem>().Play();
		// Only the "6-Heart" shape moves the white and green layers, instantly, to y -0.63 and
		// -0.77; other shapes keep their positions.
		if (GameObject.Find("sh").GetComponent<tk2dSprite>().CurrentSprite.name == "6-Heart")
		{
			GameObject.Find("swhite").transform.DOMove(new Vector3(-0.08292189f, -0.63f, 0), 0f);
			GameObject.Find("sgreen").transform.DOMove(new Vector3(-0.08359721f, -0.77f, 0), 0f);
		}
	}

	/// <summary>
	/// Each colour handler follows one pattern. It sets the sprite on its own layer, then copies
	/// the shown name into the matching GameManager field (candygreen, candyred, candywhite,
	/// candyfreez).
	/// </summary>
	public void Gcolor(Sprite g)
	{
			GameObject.Find("sgreen").GetComponent<tk2dSprite>().SetSprite(g.name);
		GameManager.Instance.candygreen = GameObject.Find("sgreen").GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	public void redcolor(Sprite r)
	{
		GameObject.Find("redcolor").GetComponent<tk2dSprite>().SetSprite(r.name);
		GameManager.Instance.candyred = GameObject.Find("redcolor").GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	public void whitecolor(Sprite w)
	{
			GameObject.Find("swhite").GetComponent<tk2dSprite>().SetSprite(w.name);
		GameManager.Instance.candywhite = GameObject.Find("swhite").GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	public void freez(Sprite f)
	{
		GameObject.Find("freez").GetComponent<tk2dSprite>().SetSprite(f.name);
		GameManager.Instance.candyfreez = GameObject.Find("freez").GetComponent<tk2dSprite>().CurrentSprite.name;
	}



    private void next()
    {
        StartCoroutine("wait");
    }

    IEnumerator wait()
    {
        // The 1.5 s wait lets the "sn" particles show before the loading scene.
        GameObject.Find("sn").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1.5f);
        GameManager.Instance.level = 5;
		Application.LoadLevel("LoadingScreen 1");
    }

    private void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Scene1");
		}
	}
    
	
}
