/*
 * Draws a reticule texture centred on screen whenever one is assigned.
 */
using UnityEngine;

public class GunStuff : MonoBehaviour {

	public Texture reticule;

	void OnGUI () {
		if(reticule != null) {
		// Subtracting 8, half of the 16-pixel size, centres the square.
		GUI.DrawTexture(new Rect(Screen.width/2f - 8, Screen.height/2f - 8, 16, 16), reticule);
		}
	}
}
