/*
 * Drives the player ball. Each frame it reads keys to jump, step sideways, switch color and push
 * forward with a slowly growing force. Escape toggles a pause that zeroes velocity. Pickups add 20
 * points. Entering a red, green or blue segment while the ball is another color halves the score,
 * or loads scene 2 once the score is below 2.
 */
using UnityEngine;
using UnityEngine.UI;
public class sphere : MonoBehaviour {
	public float speed=0.1f;
	public float force = 5f;
	/// <summary>
	/// Static so that light.cs can read the ball's color.
	/// </summary>
	public static Rigidbody sph;
	public bool p=false;
	public  Text score;
	private int count;
	public AudioSource x,z;
	
	// Use this for initialization
	void Start () {
		sph=GetComponent<Rigidbody>();
		count = 0;
		SetCountScore();
		p=false;
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("pickk")) {
			other.gameObject.SetActive(false);
			count = count +20;
			SetCountScore();
			x.Play();
				} 
		if(other.gameObject.CompareTag("red")){
			if(!GetComponent<Renderer>().material.color.Equals(Color.red)){
				// Integer division makes this true for count 0 or 1; for 45 the score becomes 45 -
				// 22 = 23.
				if(count/2==0){
				Application.LoadLevel(2);
					
				}
				else count = count - count/2;
				SetCountScore();
			}
			
		}
		if(other.gameObject.CompareTag("green")){
			
			if(!GetComponent<Renderer>().material.color.Equals(Color.green)){
				if(count/2==0){
				Application.LoadLevel(2);
				}
				else count = count - count/2;
				SetCountScore();
			}
			
		}
		if(other.gameObject.CompareTag("blue")){
			if(!GetComponent<Renderer>().material.color.Equals(Color.blue)){
				if(count/2==0){
				Application.LoadLevel(2);
				}
				else count = count - count/2;
				SetCountScore();
			}
		}
		
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			p =!p;
			}
		if (p != true) {
			if(Input.GetKeyDown(KeyCode.Space)){
				// A jump is allowed only while vertical speed is exactly zero, meaning the ball is
				// resting.
				if(sph.velocity.y==0f){
					sph.AddForce(Vector3.up*200, ForceMode.Force);
					z.Play();
				}
			}
			if (Input.GetKeyDown (KeyCode.D)) {
				sph.transform.position = new Vector3 (transform.position.x + 1, transform.position.y, transform.position.z);
			}
			if (Input.GetKeyDown (KeyCode.A)) {
				sph.transform.position = new Vector3 (transform.position.x - 1, transform.position.y, transform.position.z);
			}
			if (Input.GetKeyDown (KeyCode.Q)) {
				GetComponent<Renderer>().material.color =Color.red;
				x.Play();
			}
			if(Input.GetKeyDown (KeyCode.W)) {
				GetComponent<Renderer>().material.color =Color.blue;
				x.Play();
			}
			if(Input.GetKeyDown (KeyCode.E)) {
				GetComponent<Renderer>().material.color =Color.green;
				x.Play();
			}


		

			Vector3 push=new Vector3(0,0,force);
			sph.AddForce (push);
			// The force grows by 0.0004 per unpaused frame, so acceleration depends on frame rate.
			force=force+0.0004f;
		}
		if (p == true) {
			// While paused, velocity is cleared every frame and the force stays fixed.
			sph.velocity = new Vector3 (0,0,0);
				}
	}
	void SetCountScore(){
		score.text = "Score: " + count.ToString ();
	}
}
