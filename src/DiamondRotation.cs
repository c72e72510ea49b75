/*
 * Spins a collectible about Y and removes it once it is more than 180 units from PlayerHead. While
 * the player's EnemyCollecter has Magnet set and the collectible is within 20 units, the spin
 * stops and it turns toward the head, moving 20 units per second.
 */
using UnityEngine;

public class DiamondRotation : MonoBehaviour {

    #region publics
    #endregion
    #region privates
    Transform PlayerPos;
    float playerDistance;
    EnemyCollecter player;
    float damping = 1f;  
    #endregion


    void Start() {
        player = GameObject.Find("Player").GetComponent<EnemyCollecter>();
        PlayerPos = GameObject.Find("PlayerHead").GetComponent<Transform>();
    }

    void Update() {
        transform.Rotate(new Vector3(0, 200, 0) * Time.deltaTime * damping);
        playerDistance = Vector3.Distance(PlayerPos.position, transform.position);
        if (playerDistance > 180) {
            Destroy(gameObject);
        }
        if (player.Magnet == true) {
            if (playerDistance < 20) {
                damping = 0;
                Quaternion rotation = Quaternion.LookRotation(PlayerPos.position - transform.position);
                // At 60 fps the Slerp factor is about 0.83, so the turn is nearly immediate.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 50);
                transform.Translate(Vector3.forward * 20 * Time.deltaTime);
            }
        }
        else {
            damping = 1;
        }

    }
}
