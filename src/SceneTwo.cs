/*
 * Escape loads the scene one build index below the current one; nothing else runs.
 */
using TouchScript.Gestures;
using UnityEngine;

public class SceneTwo : MonoBehaviour
{

	// Use this for initialization
	private void Start()
	{
	}

    private void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
    


}
