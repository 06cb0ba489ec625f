// Stand-in for 2D Toolkit's sprite animator: nothing is drawn; Play keeps the clip that plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string CurrentClipName;

	public void Play(string name)
	{
		CurrentClipName = name;
	}
}
