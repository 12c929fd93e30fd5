/*
 * Shows an info screen with an email feedback button and a back button to the main menu, laid out
 * in 800 by 1280 reference units scaled to the screen.
 */
using UnityEngine;

public class info : MonoBehaviour {
	public Texture2D info_UI;
	public Texture2D email_btn;
	public Texture2D back_btn;
	public Texture2D back_btn_over;

    //for back btn
  	private Rect rect_for_back;
	private Vector2 back_vector;

    //for calculate GUI
    private Matrix4x4 backupmatrix;

    //for hover btn 
    private bool Hover_enable;

     public GameObject animation_script;

	// Use this for initialization
	void Start () {
		
	    rect_for_back = new Rect(20, 20, back_btn.width, back_btn.height);
		// Point at 45% of the back button's width and height from its corner.
		back_vector = new Vector2(rect_for_back.x + rect_for_back.width * 0.45f, rect_for_back.y + rect_for_back.height * 0.45f);


         //for icecampa animation
		if(!animation_script.activeInHierarchy) {
			// Spawns a copy of the animation prefab when the referenced object is not active in
			// the scene.
			Instantiate(animation_script);
		}

        Hover_enable = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
    {


    
		
      // Scales each axis separately, e.g. a 400 by 640 screen gives 0.5, so every rect below is in
      // 800 by 1280 space.
      GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/800.0f, Screen.height/1280.0f, 1.0f));
		
      GUI.DrawTexture(new Rect(0, 0, info_UI.width, info_UI.height), info_UI);


      
          if (GUI.Button(new Rect(150, 1000, email_btn.width, email_btn.height), email_btn, new GUIStyle()))
          { 
		     EtceteraAndroid.showEmailComposer("feedback@games.example", "Feedback", " ", true);
			}

		 
		if(GUI.Button(rect_for_back, back_btn, GUIStyle.none))
        { 
			Application.LoadLevel("MainMenu");
		}
		
    }

	public void ButtonHover(Rect r,Texture2D texture)
	{
		Event Mouse_Event = Event.current;
		if(Hover_enable && r.Contains(Mouse_Event.mousePosition)){
			GUI.DrawTexture(r, texture);
		}

	}


}
