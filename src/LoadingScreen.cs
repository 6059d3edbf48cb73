using System.Collections;
using UnityEngine;

/// <summary>
/// Script of "LoadingScreen 1": after a short wait, opens the scene for GameManager's level.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	// Indexed by level; no scene sets the levels left empty.
	string[] scenes = { null, "Scene1", "cupcake1", "candy_color", "watermelon_slice mixing", "candy_stick", null, "candy_freezn", "candypaint", null, "cuptoping", null, null, "watermelon_slice", "slice" };

	void Start()
	{
		StartCoroutine("wait");
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(scenes[GameManager.Instance.level]);
	}
}
