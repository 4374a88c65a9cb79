/*
 * Each frame copies the ball's material color onto this object's Light. Only blue, green, gray and
 * red are matched; any other color leaves the light as it was.
 */
using UnityEngine;

public class light : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// sphere.sph is set in sphere.Start.
		if (sphere.sph.GetComponent<Renderer>().material.color == Color.blue){
			GetComponent<Light>().color=Color.blue;
		}
		if (sphere.sph.GetComponent<Renderer>().material.color == Color.green){
			GetComponent<Light>().color=Color.green;
		}
		if (sphere.sph.GetComponent<Renderer>().material.color == Color.gray){
			GetComponent<Light>().color=Color.gray;
		}
		if (sphere.sph.GetComponent<Renderer>().material.color == Color.red){
			GetComponent<Light>().color=Color.red;
		}
	}
}
