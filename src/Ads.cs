/*
 * Plays Unity Ads placements. ShowAd shows the "video" placement with no callback. ShowRewardedAd
 * shows "rewardedVideo" and sends its outcome to HandleShowResult, which credits coins saved in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ads : MonoBehaviour {


    #region ShowAd
    public static void ShowAd() {
        Debug.LogWarning("ShowAd");
        // When the placement is not ready the call does nothing, and the caller gets no signal.
        if (Advertisement.IsReady("video")) {
            Advertisement.Show("video");
        }
    }
    #endregion

    #region ShowRewardedAd
    public static void ShowRewardedAd() {
        Debug.LogWarning("ShowRewardedAd");
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    

    /// <summary>
    /// A finished ad adds 100 to the saved Coins value, so 250 becomes 350, and a missing key reads
    /// as 0. Only the skipped and failed cases set Time.timeScale back to 1.
    /// </summary>
    private static void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                var rewardCoins = 100;
                var playerCoins = PlayerPrefs.GetInt("Coins");
                PlayerPrefs.SetInt("Coins", rewardCoins + playerCoins);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Time.timeScale = 1;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Time.timeScale = 1;
                break;
                
        }
    }
    #endregion
}
