using UnityEngine;

/// <summary>
/// Update has an empty body, so this component has no effect.
/// </summary>
public class CameraRoot : MonoBehaviour {

    #region privates
    #endregion

    #region publics
    #endregion

    #region Function

    #endregion

    #region Update
    // Update is called once per frame
    void Update() {
        
	} 
	#endregion

}
