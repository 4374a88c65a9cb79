// A test a job, played as typed lines through the example's scenes. Seed 7 lays the track: the first
// segment's pickup row 0, then red, gray (pickup row 2), green.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
public class GameTests {
	/// <summary>
	/// Engine and Input state is static and outlives each test, so every test reseeds the track,
	/// clears quit and reloads the menu.
	/// </summary>
	public GameTests() {
		Random.R = new System.Random(7);
		(Engine.quit, Engine.scenes) = (false, Scene);
		Engine.Load(0);
	}
	/// <summary>
	/// Play runs the click first, then reads the trailing 3 as a count of frames to run after it.
	/// </summary>
	static void Begin() => Play("start.Button_Click 3");
	static sphere Ball => Object.FindObjectOfType<sphere>();
	static Vector3 At => Ball.transform.position;
	/// <summary>
	/// Follows Segment's layout: the floor, its child 2, then that child's child 1, which holds the
	/// three rows.
	/// </summary>
	static Transform Rows(GameObject segment) => segment.transform.GetChild(0).GetChild(2).GetChild(1);
	static void To(float z) {
		while (At.z < z) Play("");
	}

	[Fact] public void MenuReloadsAndQuits() {
		var menu = Engine.roots[0];
		Play("start.Button_click2");
		// menu == null goes through the stub's overloaded operator and is true once Load marks the
		// old roots dead, so a reload of scene 0 can be told from no change.
		Assert.True(Engine.level == 0 && menu == null);
		Play("quit.Button_Click");
		Assert.True(Engine.quit);
	}

	[Fact] public void GameOverRestartsAFreshGame() {
		Begin();
		To(4);
		Play("20");
		Assert.Equal(2, Engine.level);
		Play("Restart.Button_Click");
		Assert.Equal(0, Engine.level);
		Begin();
		Assert.Equal("Score: 0", Ball.score.text);
		Play("Q");
		To(5.5f);
		// 35 is the fifth segment's start: segments start at -5 and each begins 10 on, at the
		// previous end marker (-5, 5, 15, 25, 35).
		Assert.Equal(35, Object.FindObjectOfType<Plan_infinite>().current.transform.position.z);
	}

	[Fact] public void BallRollsFasterAndTheCameraFollows() {
		Begin();
		var camera = Object.FindObjectOfType<camera_controller>().transform;
		float v0 = sphere.sph.velocity.z;
		Play("10");
		float v1 = sphere.sph.velocity.z;
		Play("10");
		Assert.True(v1 > v0 && sphere.sph.velocity.z - v1 > v1 - v0);
		// The camera is built at z -6 with the ball at 0, so the offset must hold to three
		// decimals.
		Assert.Equal(-6, camera.position.z - At.z, 3);
	}

	[Fact] public void SteeringMovesOneUnit() {
		Begin();
		Play("D");
		Assert.Equal(1, At.x);
		Play("A");
		Play("A");
		Assert.Equal(-1, At.x);
	}

	[Fact] public void JumpsOnlyFromTheGround() {
		Begin();
		Play("Space");
		Assert.True(sphere.sph.velocity.y > 0 && Ball.z.plays == 1);
		Play("5");
		Play("Space");
		Assert.Equal(1, Ball.z.plays);
		Play("45");
		Play("Space");
		Assert.Equal(2, Ball.z.plays);
	}

	[Fact] public void KeysColourTheBallAndTheLight() {
		Begin();
		foreach (var (key, colour) in new[] { ("Q", Color.red), ("W", Color.blue), ("E", Color.green) }) {
			Play(key + " 2");
			Assert.Equal(colour, Ball.GetComponent<Renderer>().material.color);
			Assert.Equal(colour, Object.FindObjectOfType<Light>().color);
		}
		Assert.Equal(3, Ball.x.plays);
	}

	[Fact] public void EscapePausesAndResumes() {
		Begin();
		Play("Escape 10");
		var at = At;
		Play("D Q 10");
		Assert.Equal(at, At);
		Assert.Equal(Color.white, Ball.GetComponent<Renderer>().material.color);
		Play("Escape 10");
		Assert.True(At.z > at.z);
	}

	[Fact] public void PickupScoresOnceHidesAndSpins() {
		Begin();
		Play("A");
		// Row 0 is x -1, where A steers; its child 1 is the pickup 7 into the first segment, at z
		// -5 + 7 = 2, which To(3) passes.
		var pickup = Rows(Segments[0]).GetChild(0).GetChild(1);
		To(3);
		Assert.Equal("Score: 20", Ball.score.text);
		Assert.False(pickup.gameObject.active);
		Assert.Equal(1, Ball.x.plays);
		Assert.NotEqual(new Vector3(), pickup.eulerAngles);
	}

	[Fact] public void ColouredSegmentsHalveTheScoreUnlessSameOrGray() {
		Begin();
		Play("A");
		To(3);
		// Per the seed the segment from z 5 is red, so a blue ball halves 20 to 10 there; gray (15
		// to 25) and green with E (from 25) keep it.
		Play("W");
		To(6);
		Assert.Equal("Score: 10", Ball.score.text);
		To(16);
		Play("E");
		To(26);
		Assert.Equal("Score: 10", Ball.score.text);
	}

	[Fact] public void TrackIsLaidAheadAndLeftSegmentsGo() {
		Begin();
		var s = Segments;
		Assert.Equal(4, s.Length);
		for (int i = 1; i < 4; i++) {
			Assert.Equal(s[i - 1].transform.GetChild(0).GetChild(0).position, s[i].transform.position);
			Assert.Equal(s[i].tag, s[i].transform.GetChild(0).GetComponent<Renderer>().material.color.ToString());
		}
		Assert.All(s, g => Assert.Single(Rows(g).children, r => r.gameObject.active));
		Play("Q");
		To(5.5f);
		Assert.Equal(5, Segments.Length);
		// Engine time runs on while paused: 240 frames are 4.8 seconds at 0.02 each, and 20 more
		// reach 5.2.
		Play("Escape 240");
		Assert.Contains(s[0], Segments);
		Play("20");
		Assert.DoesNotContain(s[0], Segments);
	}
}
