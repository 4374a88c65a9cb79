using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void Button_Click() {
		// Has no effect in the editor.
		Application.Quit();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
