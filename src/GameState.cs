using UnityEngine;

/// <summary>
/// Holds no state; Prnt only writes a line to the log.
/// </summary>
public class GameState : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Prnt(){
		print ("ITsoky");
	}
}
