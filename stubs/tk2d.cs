// Stand-in for 2D Toolkit's sprites, a plug-in that no registry serves. There is no art here: any
// sprite name is taken, and a sprite starts as a blank placeholder.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : Component
{
	public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition { name = "blank" };
	public int SortingOrder;

	// A null or empty name keeps the current sprite, as a name that can't be found does.
	public void SetSprite(string name)
	{
		if (!string.IsNullOrEmpty(name))
			CurrentSprite = new tk2dSpriteDefinition { name = name };
	}
}

public class tk2dSpriteAnimator : Component
{
	public bool Playing;

	public void Play() => Playing = true;
}
