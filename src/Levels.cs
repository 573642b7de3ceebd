/*
 * Full-screen level select. Ten buttons sit in two rows of five; the first always loads scene 2,
 * and slot N from 1 to 9 loads scene N + 2 only once the PlayerPrefs key levelN exists. Locked
 * slots are drawn with style 10 and their click result is ignored, so they do nothing.
 */
using UnityEngine;

public class Levels : MonoBehaviour {
	public GUISkin levelMenu;
	public Texture2D Backgroundlevel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
			GUI.skin = levelMenu;
		// Columns start at 0.03, 0.23, 0.43, 0.63 and 0.83 of the width with buttons 0.15 wide: on
		// a 1280-pixel screen, 192-pixel buttons spaced 256 pixels apart.
		GUI.DrawTexture (new Rect (0,0, Screen.width,  Screen.height), Backgroundlevel);
		//ACTUAL LEVELS CAN BE SELECTED HERE

				if (GUI.Button(new Rect (Screen.width*0.03f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[0])){
						// The first slot has no lock check.
						Application.LoadLevel(2);
						
				}
				// HasKey only tests that the key exists, so any stored value unlocks the slot.
				if (!PlayerPrefs.HasKey ("level1")) {
						GUI.Button(new Rect (Screen.width*0.23f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.23f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[1])) {
						Application.LoadLevel(3);
					
				}

				if (!PlayerPrefs.HasKey ("level2")) {
						GUI.Button( new Rect (Screen.width*0.43f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.43f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[2])) {
						Application.LoadLevel(4);
						
				}
				
				if (!PlayerPrefs.HasKey ("level3")) {
						GUI.Button( new Rect (Screen.width*0.63f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.63f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[3])) {
						Application.LoadLevel(5);
						
				}
				if (!PlayerPrefs.HasKey ("level4")) {
						GUI.Button( new Rect (Screen.width*0.83f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.83f, Screen.height*0.3f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[4])) {
						Application.LoadLevel(6);
						
				}
				if (!PlayerPrefs.HasKey ("level5")) {
						// The second row at 0.6 of the height repeats the column layout for slots
						// 5 to 9.
						GUI.Button( new Rect (Screen.width*0.03f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.03f,Screen.height*0.6f ,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[5])) {
						// Slot 5 maps to scene 7, keeping the offset of 2 between slot number and
						// scene index.
						Application.LoadLevel(7);
						
				}
				if (!PlayerPrefs.HasKey ("level6")) {
						GUI.Button(new Rect (Screen.width*0.23f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.23f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[6])) {
						Application.LoadLevel(8);
						
				}
				if (!PlayerPrefs.HasKey ("level7")) {
						GUI.Button (new Rect (Screen.width*0.43f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.43f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[7])) {
						Application.LoadLevel(9);
						
				}
				if (!PlayerPrefs.HasKey ("level8")) {
						GUI.Button(new Rect (Screen.width*0.63f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.63f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[8])) {
						Application.LoadLevel(10);
						
				}
				if (!PlayerPrefs.HasKey ("level9")) {
						GUI.Button( new Rect (Screen.width*0.83f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[10]);
				} else if (GUI.Button (new Rect (Screen.width*0.83f, Screen.height*0.6f,Screen.width*0.15f, Screen.height*0.18f),string.Empty,levelMenu.customStyles[9])) {
						Application.LoadLevel(11);
						
				}
		}
}
