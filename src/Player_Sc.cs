using UnityEngine;

/// <summary>
/// The hero's shared state. MainUi moves the hero Pspeed*50 units a second.
/// </summary>
public class Player_Sc {
	public const int AC_FLY=1;
	public const int AC_DEAD=2;
	public static int Action=0;
	public static float Pspeed=0.2f;
	public static bool isFireRun=false;
}
