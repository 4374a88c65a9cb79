using UnityEngine;



public class start : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Button_Click() {
		// Scene 1 starts the game; Button_click2 returns to scene 0.
		Application.LoadLevel(1);
		}
	public void Button_click2() {
		Application.LoadLevel(0);
	}
}
