using UnityEngine;

public class EnemyCollecter : MonoBehaviour {

    #region publics
    public bool Magnet;
    #endregion

    #region Coins
    // Adds one coin to the saved total that the rewarded ad adds to as well.
    public void CoinsPlus() {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
    }
    #endregion
}
