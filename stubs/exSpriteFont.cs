// Stand-in for ex2D's exSpriteFont, the text sprite: only the text the game sets.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text;
}
