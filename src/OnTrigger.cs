using UnityEngine;

public class OnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the max, so x is 0, 1 or 2 and picks one of the three
		// grandchildren.
		int x = Random.Range (0, 3);
		transform.GetChild (0).transform.GetChild (2).transform.GetChild (1).transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (0).transform.GetChild (2).transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (0).transform.GetChild (2).transform.GetChild (1).transform.GetChild (2).gameObject.SetActive (false);
		// All three rows are off before x is turned on, so exactly one stays active.
		transform.GetChild (0).transform.GetChild (2).transform.GetChild (1).transform.GetChild (x).gameObject.SetActive (true);
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each segment the player leaves spawns one more ahead and is destroyed 5 seconds later.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			Plan_infinite.Instance.Generate_plans();
			Destroy(gameObject,5);
	}
	}
}
