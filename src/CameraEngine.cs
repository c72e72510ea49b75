using UnityEngine;

/// <summary>
/// Every method here has an empty body, so attaching this component changes nothing.
/// </summary>
public class CameraEngine : MonoBehaviour {

	#region publics

	#endregion

	#region privates

	#endregion

	#region Start
	// Use this for initialization
	void Start() {
		
	}
	#endregion

	#region Update
	// Update is called once per frame
	void Update() {
	}
	#endregion

	#region LRFars
	void HeadLR() {

	}
	#endregion

	#region varRotations
	void Roo() {

	}
	#endregion

}
