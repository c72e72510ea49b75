using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class JobTests {
	readonly GameObject player;

	public JobTests() {
		// Without this, objects, started behaviours, pending coroutines and coins left by an
		// earlier test would still be seen by Frame and Find.
		Engine.Clear();
		player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<FirstPersonController>().m_RunSpeed = 20;
		player.AddComponent<LevelBuilder>();
		player.AddComponent<EnemyCollecter>();
		new GameObject("PlayerHead").transform.parent = player.transform;
		(Advertisement.ready, Advertisement.result) = (true, ShowResult.Finished);
		Advertisement.shown.Clear();
	}

	static GameObject At(string name, float x, float y, float z) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Assert.Equal with precision 3 rounds the distance, so two points pass when they are less
	/// than about 0.0005 apart.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.Equal(0, Vector3.Distance(expected, actual), 3);

	[Fact]
	public void AdShowsVideoOnlyWhenReady() {
		Advertisement.ready = false;
		Ads.ShowAd();
		Assert.Empty(Advertisement.shown);
		Advertisement.ready = true;
		Ads.ShowAd();
		Assert.Equal(new[] { "video" }, Advertisement.shown);
	}

	[Fact]
	public void RewardedAdCreditsOnlyAFinishedAd() {
		// Prefs start empty, so a finished rewarded ad takes Coins from 0 to 100, and the next one
		// from 250 to 350.
		Ads.ShowRewardedAd();
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		PlayerPrefs.SetInt("Coins", 250);
		Ads.ShowRewardedAd();
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			(Time.timeScale, Advertisement.result) = (0, result);
			Ads.ShowRewardedAd();
			Assert.Equal(1, Time.timeScale);
		}
		(Advertisement.ready, Advertisement.result) = (false, ShowResult.Finished);
		Ads.ShowRewardedAd();
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		// Four calls were shown: two finished, one skipped and one failed. The call made while not
		// ready was not shown.
		Assert.Equal(4, Advertisement.shown.Count(p => p == "rewardedVideo"));
	}

	[Fact]
	public void CarCarriesAPickupAndCrossesWhilePlayerIsNear() {
		var car = At("Car", 0, 0, 0).AddComponent<AutoControl>();
		(car.objectType, car.speed, car.enabledDistance) = (1, 5, 30);
		car.rightSpawn = At("Right", 8, 0, 10).transform;
		car.leftSpawn = At("Left", -8, 0, 10).transform;
		car.leftSpawn.localRotation = Quaternion.Euler(0, 180, 0);
		car.autoPickups = new[] { At("Crate", 0, -50, 0) };
		Engine.Frame(0.1f);
		// Either spawn side is accepted, because the expected x takes the sign of the car's own x.
		// That places it 1 in from its ±8 spawn, at z 10, after one 0.1 s frame.
		var moved = new Vector3(car.transform.position.x > 0 ? 7 : -7, 0, 10);
		Near(moved, car.transform.position);
		var pickup = GameObject.Find("Crate(Clone)").transform;
		Assert.Equal(car.transform, pickup.parent);
		Near(new Vector3(0.7f, 0, 2), pickup.localPosition);
		// At (0, 0, -100) the player is about 110 from the car, well past enabledDistance 30, so
		// the car must stay where it was.
		player.transform.position = new Vector3(0, 0, -100);
		Engine.Frame(0.1f);
		Near(moved, car.transform.position);
	}

	[Fact]
	public void CoinIsCreditedAndRemovedAfter0_4Seconds() {
		At("Coin", 0, 0, 5).AddComponent<Destroyer>();
		Engine.Frame(0.1f);
		Engine.Frame(0.3f);
		// After 0.4 s in all the coin still exists. It is gone only once a third frame ends, since
		// Destroy removes objects at the end of Frame.
		Assert.NotNull(GameObject.Find("Coin"));
		Engine.Frame(0.1f);
		Assert.Null(GameObject.Find("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void DiamondSpinsGoesFarAwayAndFliesToMagnet() {
		var diamond = At("Diamond", 0, 0, 10).AddComponent<DiamondRotation>();
		At("Far", 0, 0, 181).AddComponent<DiamondRotation>();
		Engine.Frame(0.15f);
		Assert.Null(GameObject.Find("Far"));
		// A forward of (0.5, 0, 0.866) is a 30 degree turn about y after 0.15 s.
		Near(new Vector3(0.5f, 0, 0.866f), diamond.transform.rotation * Vector3.forward);
		player.GetComponent<EnemyCollecter>().Magnet = true;
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		// With the magnet on, two 0.1 s frames turn the diamond to face -z, towards the player at
		// the origin, and bring it from z 10 to z 6.
		Near(new Vector3(0, 0, -1), diamond.transform.rotation * Vector3.forward);
		Near(new Vector3(0, 0, 6), diamond.transform.position);
	}

	[Fact]
	public void RoofLowersWithSoundNearPlayerAndHaltsAt18_8() {
		var roof = At("Roof", 0, 20, 0).AddComponent<TonRoofCntrl>();
		(roof.speed, roof.beep) = (5, new AudioClip());
		var sound = roof.gameObject.AddComponent<AudioSource>();
		var animator = roof.gameObject.AddComponent<Animator>();
		var far = At("FarRoof", 0, 20, 40).transform;
		far.gameObject.AddComponent<TonRoofCntrl>();
		Engine.Frame(0.1f);
		// One 0.1 s frame lowers the roof from y 20 to 19 and starts the sound. Three more leave
		// it at 18 with the sound stopped.
		Assert.Equal(19, roof.transform.localPosition.y, 3);
		Assert.True(sound.isPlaying);
		for (int i = 0; i < 3; i++) Engine.Frame(0.1f);
		Assert.Equal(18, roof.transform.localPosition.y, 3);
		Assert.False(sound.isPlaying);
		Assert.Equal(1, sound.plays);
		Assert.Equal(new[] { roof.beep }, sound.oneShots);
		Assert.Contains("Dust", animator.triggers);
		Assert.Equal(20, far.localPosition.y);
	}

	[Fact]
	public void TrapFallsOnPlayerAndStopsOnStoper() {
		var trap = new GameObject("Trap");
		var body = trap.AddComponent<Rigidbody>();
		var collider = trap.AddComponent<BoxCollider>();
		collider.isTrigger = true;
		var kinematic = trap.AddComponent<TrapKinematic>();
		(kinematic.troller, kinematic.llider) = (trap.AddComponent<TrapController>(), collider);
		kinematic.troller.trapRb = body;
		Engine.Frame(0.1f);
		// The Rigidbody stub starts with gravity on, so gravity being off after one frame comes
		// from the trap's own components.
		Assert.False(body.useGravity);
		trap.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.False(body.useGravity || body.isKinematic || !collider.isTrigger);
		trap.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
		Assert.True(body.useGravity && !body.isKinematic);
		trap.SendMessage("OnTriggerEnter", new GameObject("Floor") { tag = "Stoper" }.AddComponent<Collider>());
		Assert.True(body.isKinematic && !collider.isTrigger);
	}

	[Fact]
	public void WheelTurnsTwiceASecondAboutMinusY() {
		var wheel = new GameObject("Wheel").AddComponent<WeelRoot>();
		Engine.Frame(0.125f);
		// A forward of (-1, 0, 0) is a quarter turn about -y in 0.125 s, which is two turns a
		// second.
		Near(new Vector3(-1, 0, 0), wheel.transform.rotation * Vector3.forward);
	}
}
