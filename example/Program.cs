/*
 * Builds a small scene by hand and runs it through the engine loop. A tagged player with a head
 * and camera sits at the origin, surrounded by a car with two spawn points and a pickup template,
 * a coin, a near and a far diamond, a roof with sound and animator, a trap with a trigger
 * collider, a "Stoper" object and a wheel. Each frame runs the engine first, then moves the
 * player, sets the magnet flag and sends trap triggers. State is printed on some frames, and both
 * ads are shown at the end.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

GameObject At(string name, float x, float y, float z) {
    var o = new GameObject(name);
    o.transform.position = new Vector3(x, y, z);
    return o;
}
var player = At("Player", 0, 0, 0);
player.tag = "Player";
player.AddComponent<FirstPersonController>().m_RunSpeed = 20;
player.AddComponent<LevelBuilder>();
var collecter = player.AddComponent<EnemyCollecter>();
var head = At("PlayerHead", 0, 1.8f, 0);
head.transform.parent = player.transform;
var camera = new GameObject("Camera");
// The camera is made at the origin, and parenting keeps that world position, so its local position
// under the head becomes (0, -1.8, 0).
camera.transform.parent = head.transform;
camera.AddComponent<CameraEngine>();
camera.AddComponent<CameraRoot>();
var car = At("Car", 0, 0, 45).AddComponent<AutoControl>();
(car.objectType, car.speed, car.enabledDistance) = (1, 5, 40);
(car.rightSpawn, car.leftSpawn) = (At("RightSpawn", 8, 0, 45).transform, At("LeftSpawn", -8, 0, 45).transform);
car.leftSpawn.localRotation = Quaternion.Euler(0, 180, 0);
car.autoPickups = new[] { At("Crate", 0, -50, 0) };
At("Coin", 0, 1, 5).AddComponent<Destroyer>();
var diamond = At("Diamond", 2, 1.8f, 30).transform;
diamond.gameObject.AddComponent<DiamondRotation>();
At("FarDiamond", 0, 1.8f, 300).AddComponent<DiamondRotation>();
var roof = At("Roof", 0, 24, 40).AddComponent<TonRoofCntrl>();
(roof.speed, roof.beep) = (5, new AudioClip());
var sound = roof.gameObject.AddComponent<AudioSource>();
var dust = roof.gameObject.AddComponent<Animator>();
var trap = At("Trap", 0, 6, 20);
var trapBody = trap.AddComponent<Rigidbody>();
var trapCollider = trap.AddComponent<BoxCollider>();
trapCollider.isTrigger = true;
var trapKinematic = trap.AddComponent<TrapKinematic>();
(trapKinematic.troller, trapKinematic.llider) = (trap.AddComponent<TrapController>(), trapCollider);
trapKinematic.troller.trapRb = trapBody;
var stoper = At("Stoper", 0, 0, 20);
stoper.tag = "Stoper";
var wheel = At("Wheel", 3, 0, 10).transform;
wheel.gameObject.AddComponent<WeelRoot>();

// 120 frames of 0.05 s make 6 s, and the player ends at z = 60. Because the move follows
// Engine.Frame, scripts in frame n see the player at z = 0.5(n-1).
for (int frame = 1; frame <= 120; frame++) {
    Engine.Frame(0.05f);
    player.transform.Translate(Vector3.forward * 0.5f);
    // The flag is set after each frame has run, so scripts see the magnet on during frames 22 to
    // 61.
    collecter.Magnet = frame > 20 && frame <= 60;
    // Each send adds a new Collider to the object that touches the trap. SendMessage then calls
    // OnTriggerEnter on each trap component whose type has that method.
    if (frame == 40) trap.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
    if (frame == 50) trap.SendMessage("OnTriggerEnter", stoper.AddComponent<Collider>());
    // Logs on frames 5, 25, 45, 65, 85 and 105, which is t = 0.25 s and then every 1 s after that.
    if (frame % 20 != 5) continue;
    Debug.Log($"t={frame * 0.05f:F2}s player {player.transform.position} car {car.transform.position} pickup {GameObject.Find("Crate(Clone)").transform.position}");
    Debug.Log($"  coins {PlayerPrefs.GetInt("Coins")} magnet {collecter.Magnet} diamond {diamond.position} far diamond gone {GameObject.Find("FarDiamond") == null}");
    Debug.Log($"  roof y {roof.transform.position.y:F1} sound {sound.isPlaying} beeps {sound.oneShots.Count} dust {dust.triggers.Count > 0}");
    Debug.Log($"  trap gravity {trapBody.useGravity} kinematic {trapBody.isKinematic} trigger {trapCollider.isTrigger} wheel facing {wheel.rotation * Vector3.forward}");
}
Ads.ShowAd();
Ads.ShowRewardedAd();
Debug.Log($"Coins after the rewarded ad: {PlayerPrefs.GetInt("Coins")}");
