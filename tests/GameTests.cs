using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scenes that the example host builds, from its start.</summary>
public class GameTests {

	public GameTests() {
		Host.Start();
	}

	static GameObject[] Creatures() {
		return Engine.objects.Where(o => o.tag == "Creature").ToArray();
	}

	static GameObject Named(string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	static string TextOf(string name) {
		return Named(name).GetComponent<Text>().text;
	}

	static void Fire(string key, Vector3 at) {
		// Invariant formatting matches the invariant parse in Host.Number, so 1.2 is never written
		// as 1,2.
		Host.Run(System.FormattableString.Invariant($"{key} {at.x} {at.y}"));
	}

	[Fact]
	public void LevelStartsWithItsCreaturesAndOneDaemon() {
		Assert.Equal(5, Creatures().Length);
		Assert.All(Creatures(), c => Assert.InRange(c.transform.position.x * c.transform.position.x + c.transform.position.y * c.transform.position.y, 0, 3.7f * 3.7f));
		string report = Host.Report();
		Assert.Contains("RemainingCount: 5\n", report);
		// Splitting on "hidden" yields one more piece than matches, so 5 means all five element
		// locks start hidden.
		Assert.Equal(5, report.Split("hidden").Length - 1);
		Host.Run("scene 2");
		Assert.Equal(2, Host.level);
		Assert.Equal(5, Creatures().Length);
		Assert.All(Creatures(), c => Assert.Equal(new Vector3(0, 0, 0), c.transform.position));
		Assert.Equal("5", TextOf("RemainingCount"));
		// Only one PersistantDaemon exists after the scene change.
		Assert.Single(Engine.objects, o => o.GetComponent<PersistantDaemon>() != null);
	}

	[Fact]
	public void KeyFiresItsElementAtTheCursorAndCoolsDown() {
		Input.mousePosition = new Vector3(2, 1, 0);
		// Key 2 is blue, colors index 1, which the blast reports as elementHit 1 one frame later.
		Engine.Frame("2");
		Assert.Equal(new Vector3(2, 1, 0), Named("Ring(Clone)").transform.position);
		Assert.Equal(new Vector3(2, 1, 0), Named("Blast(Clone)").transform.position);
		Engine.Frame();
		Assert.Equal(1, Named("Blast(Clone)").GetComponent<ExplosionColliders>().elementHit);
		Assert.True(Named("ElementLock_blue").activeSelf);
		// Blue is cooling down, so this press adds no second ring.
		Host.Run("2 0 0");
		Assert.Single(Engine.objects, o => o.name == "Ring(Clone)");
		Assert.Equal("5", TextOf("Cooldown_blue"));
		Host.Run("wait 1");
		// wait 1 runs 64 frames of 1/64 second, taking the shown cooldown from 5 to 4.
		Assert.Equal("4", TextOf("Cooldown_blue"));
		Host.Run("wait 4");
		Assert.Equal("", TextOf("Cooldown_blue"));
		Assert.False(Named("ElementLock_blue").activeSelf);
	}

	[Fact]
	public void DirectHitKillsUnlessImmune() {
		GameObject target = Creatures()[0];
		Fire("1", target.transform.position);
		// The stub's bool conversion is false once the object has been destroyed.
		Assert.False(target);
		// Only the upper bound is fixed, since other creatures inside the kill zone may die as
		// well.
		Assert.InRange(Creatures().Length, 1, 4);
		Assert.Equal("" + Creatures().Length, TextOf("RemainingCount"));
		GameObject immune = Creatures()[0];
		// 1.2 units off is inside the effect zone (1.5 + 0.25 = 1.75) but outside the kill zone
		// (0.5 + 0.25 = 0.75), so blue only grazes; wait 5 lets blue cool down before the direct
		// hit.
		Fire("2", immune.transform.position + new Vector3(1.2f, 0, 0));
		Host.Run("wait 5");
		Fire("2", immune.transform.position);
		Assert.True(immune);
	}

	[Fact]
	public void NearMissShowsTheIconAndTurnsTheCreatureAway() {
		GameObject target = Creatures()[0];
		Vector3 blastAt = target.transform.position + new Vector3(1.2f, 0, 0);
		Input.mousePosition = blastAt;
		Engine.Frame("3");
		Engine.Frame();
		Assert.True(target);
		Assert.True(target.transform.FindChild("immunity_yellow").GetComponent<SpriteRenderer>().enabled);
		Assert.False(target.transform.FindChild("immunity_red").GetComponent<SpriteRenderer>().enabled);
		float angle = target.GetComponent<AIHandler>().angle;
		Vector3 away = target.transform.position - blastAt;
		// The unit heading dotted with the away vector is about 1.2 only when the heading points
		// almost straight away from the blast.
		Assert.InRange(Mathf.Cos(angle) * away.x + Mathf.Sin(angle) * away.y, 0.99f * 1.2f, 1.3f);
		Engine.Frame();
		Assert.Null(Named("Blast(Clone)"));
	}

	[Fact]
	public void LastKillWinsAndTheWinScreenShowsTheFinalTime() {
		Host.Run("scene 2");
		Named("TimeText").GetComponent<Timer>().timer = 83.7f;
		// In level 2 every creature starts at the origin, so one blast there hits all five.
		Host.Run("1 0 0");
		Assert.Empty(Creatures());
		Host.Run("wait 0.5");
		Assert.InRange(Named("VictoryText").GetComponent<Text>().color.a, 0.4f, 0.6f);
		Host.Run("wait 4.4");
		Assert.Equal(1, Named("VictoryText").GetComponent<Text>().color.a);
		// About 4.95 seconds have run since the timer was set to 83.7, yet it still reads 01:23,
		// so the clock stops at the win.
		Assert.Equal("01:23", TextOf("TimeText"));
		Assert.Equal(2, Host.level);
		Host.Run("wait 0.2");
		Assert.Equal(6, Host.level);
		Assert.Equal("83", TextOf("FinalTime"));
	}

	[Fact]
	public void CreatureImmuneToAllFiveLoses() {
		Host.Run("scene 2");
		Named("Main Camera").GetComponent<MovePower>().cooldownTime = 0;
		foreach (string key in new[] { "1", "2", "3", "4", "5" }) {
			// Each blast 1.2 units from the creatures at the origin is a near miss, leaving them
			// immune to all five elements once the zero cooldown lets the keys fire back to back.
			Host.Run(key + " 1.2 0");
		}
		Assert.Equal("...Oops!", TextOf("VictoryText"));
		int rings = Engine.objects.Count(o => o.name == "Ring(Clone)");
		Host.Run("1 0 0");
		Assert.Equal(rings, Engine.objects.Count(o => o.name == "Ring(Clone)"));
		Transform icon = Creatures()[0].transform.FindChild("immunity_brown");
		float turned = icon.eulerAngles.z;
		Engine.Frame();
		// 90 × 8 / 64 = 11.25 degrees per frame, eight times the icon's rotationSpeed.
		Assert.Equal(90 * 8 * Time.deltaTime, icon.eulerAngles.z - turned, 3);
		Host.Run("wait 5");
		Assert.Equal(7, Host.level);
	}

	[Fact]
	public void TimeTextReadsMinutesAndSeconds() {
		Host.Run("wait 65");
		Assert.Equal("01:05", TextOf("TimeText"));
	}

	[Fact]
	public void RingSpinsFadesAndGoes() {
		Fire("1", new Vector3(3, 3, 0));
		GameObject ring = Named("Ring(Clone)");
		float timer = ring.GetComponent<RevealRing>().timer;
		Transform sprite = ring.transform.FindChild("RingSprite");
		Assert.Equal(timer, sprite.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(timer / 3, ring.transform.FindChild("Crater").GetComponent<SpriteRenderer>().color.a);
		float turned = sprite.eulerAngles.z;
		Host.Run("wait 1");
		// 64 frames of 5.625 degrees add up to exactly 360.
		Assert.Equal(360, sprite.eulerAngles.z - turned);
		Assert.Equal(timer - 1, ring.GetComponent<RevealRing>().timer);
		Host.Run("wait 2");
		Assert.False(ring);
	}

	[Fact]
	public void CreatureThatLeavesTheFieldGoesBackInsideAndTurns() {
		GameObject creature = Creatures()[0];
		AIHandler handler = creature.GetComponent<AIHandler>();
		// With no velocity and a long timer, the creature neither moves nor turns on its own, so
		// the changes below come only from leaving the field.
		handler.velocity = 0;
		handler.fullyAccelerated = true;
		handler.timer = 100;
		Engine.Frame();
		Vector3 inside = creature.transform.position;
		float angle = handler.angle;
		// 10 units is beyond the field's 4.5 + 0.25, so the next frame's trigger pass sends
		// OnTriggerExit2D.
		creature.transform.position = new Vector3(10, 0, 0);
		Engine.Frame();
		Assert.False(handler.inBounds);
		Assert.Equal(inside, creature.transform.position);
		Assert.Equal(angle + Mathf.PI, handler.angle);
		Engine.Frame();
		// The next frame overlaps the field again, and OnTriggerEnter2D sets inBounds back.
		Assert.True(handler.inBounds);
	}
}
