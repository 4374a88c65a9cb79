using UnityEngine;

public class camera_controller : MonoBehaviour {
	public GameObject player;
	private Vector3 offset;

	// Use this for initialization
	void Start () {
		// Offset is fixed at start, so the camera keeps that distance.
		offset =transform.position - player.transform.position;	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		transform.position = player.transform.position + offset;
	}
}
