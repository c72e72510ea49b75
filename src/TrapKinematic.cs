using UnityEngine;

//The script checks if the trap has hit the ground,
//then turns off the trigger and changes the rigid body to kinematic so it can stop moving.
public class TrapKinematic : MonoBehaviour {
    public TrapController troller;
    public BoxCollider llider;
	// Use this for initialization
	void Start () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // Kinematic freezes the trap body where it touches the stopper, and the box collider then
        // turns solid.
        if(other.gameObject.CompareTag("Stoper"))
        {
            Debug.Log("true");
            troller.trapRb.isKinematic = true;
            llider.isTrigger = false;
        }
    }
}
