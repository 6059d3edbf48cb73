/*
 * Start clears the shared GameManager choices and removes leftover "sh" and "cup" objects. The
 * arrow handlers slide "move" between three pages, and each item handler sets a level (2, 3 or 4)
 * and loads "LoadingScreen 1".
 */
using TouchScript.Gestures;
using UnityEngine;
using DG.Tweening;

public class SceneOne : MonoBehaviour
{
	public float mov = 0.5f;
	
	private void Start()
	{
		GameManager.Instance.bowl_color = null;
		GameManager.Instance.bowl_front = null;


		GameManager.Instance.candy = null;
		GameManager.Instance.candygreen = null;
		GameManager.Instance.candyred = null;
		GameManager.Instance.candywhite = null;
		GameManager.Instance.candyfreez = null;

        GameManager.Instance.stick = null;

        Destroy(GameObject.Find("sh"));
		Destroy(GameObject.Find("cup"));
	}


	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
			Destroy(GameObject.Find("sh"));
		}
	}

	/// <summary>
	/// The pages sit near x 0.5, -5.5 and -11.6. Left steps from -11.6 to -5.5 to 0.5, and a
	/// position outside both ranges, such as mid-tween, does nothing.
	/// </summary>
	private void leftarrow()
	{
		if (GameObject.Find("move").transform.position.x >= -6&& GameObject.Find("move").transform.position.x <=-5)
		{
			GameObject.Find("move").transform.DOMoveX(0.5f, 0.2f);
		}
		else if (GameObject.Find("move").transform.position.x >= -12 && GameObject.Find("move").transform.position.x <= -11)
		{
			GameObject.Find("move").transform.DOMoveX(-5.5f, 0.2f);
		}

	}

	/// <summary>
	/// Right steps from 0.5 to -5.5 to -11.6; at -11.6 neither range matches, so it stops there.
	/// </summary>
	private void rightarrow()
	{
		if (GameObject.Find("move").transform.position.x >= 0 && GameObject.Find("move").transform.position.x <= 1)
		{
			GameObject.Find("move").transform.DOMoveX(-5.5f, 0.2f);
		}
		else if (GameObject.Find("move").transform.position.x >= -6 && GameObject.Find("move").transform.position.x <= -5)
		{
			GameObject.Find("move").transform.DOMoveX(-11.6f, 0.2f);
		}
	}

	private void meloncake()
	{
		GameManager.Instance.level = 2;
		Application.LoadLevel("LoadingScreen 1");

	}
	
	private void meloncandy()
	{
		GameManager.Instance.level = 3;
		Application.LoadLevel("LoadingScreen 1");

	}

	private void melonslice()
	{
		GameManager.Instance.level = 4;
		Application.LoadLevel("LoadingScreen 1");

	}
	
}
