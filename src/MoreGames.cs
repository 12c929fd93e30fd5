/*
 * Shows a top-left image button that opens a store page in the browser.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

    public Texture2D google;

	void OnGUI () {
	    if(GUI.Button(new Rect(0,0,140,60),google)){
           Application.OpenURL("https://play.google.com/store/apps/developer?id=BelvoNia");
        }
	}
}
