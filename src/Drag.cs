using UnityEngine;

/// <summary>
/// Makes its object follow the pointer while the pointer drags it.
/// </summary>
public class Drag : MonoBehaviour
{
	void OnMouseDrag()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(p.x, p.y, transform.position.z);
	}
}

// The same drag, under the names the recipes add it by.
public class Dragebowl : Drag
{
}

public class Dragebowl1 : Drag
{
}

public class cakeDrag : Drag
{
}
