/*
 * Draws the failed, complete and pause overlays for a level. CarMovementScript raises failedmenu,
 * completemenu or pausemenu; while a flag is set, each OnGUI call sets Time.timeScale to 0, draws
 * a background and offers buttons that load scene 0, reload the current scene, go to the next one,
 * or resume from pause. Start clears all flags, and resume is the only button that clears one
 * during play.
 */
using UnityEngine;

public class Graphics : MonoBehaviour
{


		public bool failedmenu;
		public bool completemenu;
		public bool pausemenu;
		public Texture2D failminimenuBackground;
		public Texture2D completeminimenuBackground;
		public Texture2D pauseminimenuBackground;
		public GUISkin Graphicgui;

	
		void Start ()
		{
			failedmenu = false;
			completemenu = false;
			pausemenu = false;
		}
	// Update is called once per frame
		void Update ()
		{
	
		}

		public void callfunction()
		{
			failedmenu = true;

		}


		
		void OnGUI ()
		{
				GUI.skin = Graphicgui;

				if (failedmenu == true) {
						// Time stays frozen across the scene load below; the car script's Start
						// sets it back to 1.
						Time.timeScale = 0f;
						this.audio.volume = 0;
						GUI.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.22f, Screen.width * 0.56f, Screen.height * 0.46f), failminimenuBackground);
						
				// Style 0 loads scene 0 and style 1 reloads the level, here and in the complete
				// menu, though positions differ.
				if(GUI.Button(new Rect(Screen.width * 0.54f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[0])){				
						Application.LoadLevel(0);
						}


				if(GUI.Button(new Rect(Screen.width * 0.34f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[1])){
						Application.LoadLevel(Application.loadedLevel);
						}
				}
					
					
						
	
				
				if (completemenu == true) {
						
						Time.timeScale = 0f;
						this.audio.volume = 0;
						GUI.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.22f, Screen.width * 0.56f, Screen.height * 0.46f), completeminimenuBackground);
						
								
						if(GUI.Button(new Rect(Screen.width * 0.27f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[0])){		
						Application.LoadLevel(0);
								}
						if(GUI.Button(new Rect(Screen.width * 0.44f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[1])){
						Application.LoadLevel(Application.loadedLevel);
						}
						if(GUI.Button(new Rect(Screen.width * 0.61f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[2])){
						// Next scene by build index; the flag written under the current scene's
						// name is the kind of key the level menu checks with HasKey to unlock a
						// slot.
						Application.LoadLevel(Application.loadedLevel+1);
					PlayerPrefs.SetInt(Application.loadedLevelName,1);
						}
				}

		if (pausemenu == true) {
						Time.timeScale = 0f;			
						GUI.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.22f, Screen.width * 0.56f, Screen.height * 0.46f), pauseminimenuBackground);
								
				
						if(GUI.Button(new Rect(Screen.width * 0.27f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[0])){		
						Application.LoadLevel(0);
										
										}
				if(GUI.Button(new Rect(Screen.width * 0.44f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[1])){
						Application.LoadLevel(Application.loadedLevel);

						
						}
						// Resume undoes the pause: sound and time return to 1, the dst preference
						// is set and the pause overlay is no longer drawn.
						if(GUI.Button(new Rect(Screen.width * 0.61f,Screen.height * 0.48f,Screen.width * 0.14f,Screen.height * 0.16f),string.Empty,Graphicgui.customStyles[3])){
						
						this.audio.volume = 1;
						PlayerPrefs.SetInt("dst",1);										
						pausemenu = false;
						Time.timeScale = 1f;

						}
				


				}




		}
}
