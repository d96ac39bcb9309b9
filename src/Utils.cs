/*
 * Scales coordinates laid out for an 800 by 480 screen to the current screen size, so x 400 maps
 * to half the width.
 */
using UnityEngine;

public class Utils {
	public Utils() {
	}

	public static float getX(float valX) {
		float percentX = valX / 800 * 100;
		return (percentX / 100) * Screen.width;
	}
	
	public static float getY(float valY) {
        float percentY = valY / 480 * 100;
		return (percentY / 100) * Screen.height;
	}

	public bool isBackKeyPressed() {
        return Input.GetKeyDown(KeyCode.Escape);
	}

}
