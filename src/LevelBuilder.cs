/*
 * Holds one public died flag and no behaviour of its own.
 */
using UnityEngine;

public class LevelBuilder : MonoBehaviour {

    #region publics
    public bool died;
    #endregion
}
