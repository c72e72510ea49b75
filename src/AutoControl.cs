/*
 * Slides an object along its local left axis once the player's head comes within enabledDistance.
 * For objectType 1, Start scales speed by the player's run speed, puts the object at rightSpawn or
 * leftSpawn at random, and attaches a random pickup from autoPickups as a child. Start looks up
 * objects named Player and PlayerHead, so both must exist in the scene.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class AutoControl : MonoBehaviour {

    #region privates
    LevelBuilder levelBuilder;
    FirstPersonController playerController;
    Transform playerPos;
    float playerDist;
    #endregion
    #region publics
    public float enabledDistance;
    public float speed;
    public GameObject[] autoPickups;
    public int objectType;
    public Transform rightSpawn;
    public Transform leftSpawn;

    #endregion

    #region Start
    // Use this for initialization
    void Start() {
        playerController = GameObject.Find("Player").GetComponent<FirstPersonController>();
        levelBuilder = GameObject.Find("Player").GetComponent<LevelBuilder>();
        playerPos = GameObject.Find("PlayerHead").GetComponent<Transform>();

        #region ObjectType1
        if (objectType == 1) {
            // With an m_RunSpeed of 10 the speed is unchanged, and at 20 it doubles.
            speed = speed * (playerController.m_RunSpeed / 10);
            // The int Range excludes its upper bound, so side is 0 or 1 and exactly one spawn
            // branch runs.
            int side = UnityEngine.Random.Range(0, 2);
            if (side == 1) {
                transform.localPosition = rightSpawn.localPosition;
                transform.localRotation = rightSpawn.localRotation;
            }
            if (side == 0) {
                transform.localPosition = leftSpawn.localPosition;
                transform.localRotation = leftSpawn.localRotation;
            }
            // autoPickups must not be empty, because the index is drawn from 0 to Length-1.
            var pickup = Instantiate<GameObject>(autoPickups[UnityEngine.Random.Range(0, autoPickups.Length)]);
            pickup.transform.parent = gameObject.transform;
            // The offset is in the parent's space because the pickup is parented first.
            pickup.transform.localPosition = new Vector3(0.7f, 0, 2);
        }
        #endregion
    }
    #endregion

    #region Update
    // Update is called once per frame
    void Update() {
        playerDist = Vector3.Distance(playerPos.position, transform.position);


        #region MovingForward
        if (playerDist < enabledDistance) {
            // Translate works in local space by default, and scaling by deltaTime makes speed
            // units per second.
            gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed);
        }
        #endregion

        #region Stopp
        if (levelBuilder.died) {
        }
        #endregion
    }
    #endregion
}
