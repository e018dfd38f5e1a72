// Stand-in for tk2d's sprite: only its colour. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}
