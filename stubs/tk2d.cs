// Stand-in for 2D Toolkit (tk2d): the sprite, clipped sprite, text mesh and button parts the scripts
// use, as plain data. The host reads them, and a tap on a button sends its message to its target.
using UnityEngine;

public class tk2dSprite : Component { public Color color = new Color (1, 1, 1, 1); }

public class tk2dClippedSprite : Component { public Rect ClipRect = new Rect (0, 0, 1, 1); }

public class tk2dTextMesh : Component
{
	public string text = "";
	public Color color = new Color (1, 1, 1, 1);
}

/// <summary>A tap sends message to target, with number where the message takes one.</summary>
public class tk2dButton : Behaviour
{
	public GameObject target;
	public string message;
	public int? number;
}
