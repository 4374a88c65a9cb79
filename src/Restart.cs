using UnityEngine;

public class Restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void Button_Click() {
		// Scene index 0 in build settings.
		Application.LoadLevel(0);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
