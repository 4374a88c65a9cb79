/*
 * Spawns the track one segment at a time. Each call clones the Generate prefab at a grandchild
 * anchor of the previous segment, so segments chain end to end, then gives the new one a random
 * color and a matching tag. Start lays three segments ahead, and OnTrigger asks for one more each
 * time the player leaves a segment.
 */
using UnityEngine;

public class Plan_infinite : MonoBehaviour {
	public GameObject Generate;
	public GameObject current;
	private static Plan_infinite instance;
	public static Plan_infinite Instance {
		// The instance is found once on first access, then cached.
		get {if(instance == null){
				instance = GameObject.FindObjectOfType<Plan_infinite>();
			}
			return instance;
			}
	}



	// Use this for initialization
	void Start () {
		Generate_plans ();
		Generate_plans ();
		Generate_plans ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Generate_plans(){
		// current must be assigned before Start runs, because the first call reads its anchor.
		current =Instantiate (Generate, current.transform.GetChild (0).transform.GetChild (0).position, Quaternion.identity)as GameObject;
		// The integer Range excludes the upper bound, so r is 1 to 4, one value per color branch.
		int r = Random.Range (1,5);
		if (r == 1) {
			current.transform.GetChild(0).GetComponent<Renderer>().material.color=Color.blue;
			current.tag="blue";
		}
		if (r == 2) {
			current.transform.GetChild(0).GetComponent<Renderer>().material.color=Color.red;
			current.tag="red";
		}
		if (r == 3) {
			current.transform.GetChild(0).GetComponent<Renderer>().material.color=Color.green;
			current.tag="green";
		}
		if (r == 4) {
			current.transform.GetChild(0).GetComponent<Renderer>().material.color=Color.gray;
			current.tag="gray";
		}
	}
}
