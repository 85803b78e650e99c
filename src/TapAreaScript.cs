/*
 * Sets a shared static flag on press at play speed; release clears it.
 */
using UnityEngine;

public class TapAreaScript : MonoBehaviour {

	public static bool look;

	public void TapDown()
	{
		if(Time.timeScale == ControllerScript.playSpeed)
		{
			look = true;
		}
	}

	public void TapUp()
	{
		look = false;
	}
}
