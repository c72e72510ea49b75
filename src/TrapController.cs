/*
 * Keeps a trap's rigidbody free of gravity until an object tagged "Player" enters this trigger,
 * then lets it fall.
 */
using UnityEngine;

public class TrapController : MonoBehaviour {
    public Rigidbody trapRb;

	// Use this for initialization
	void Start () {
        trapRb.useGravity = false;
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            trapRb.useGravity = true;
        }
    }
}
