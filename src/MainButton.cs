/*
 * Holds a single static flag, isPanelSee, which starts false.
 */
using UnityEngine;

public class MainButton {
	public static bool isPanelSee=false;
}
