using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
[RequireComponent(typeof(Button))]
public class DaySkipAdButton : MonoBehaviour, IUnityAdsListener
{
    Button sdButton;
    string gameId = "YOUR_UNITY_GAME_ID";
 
    public string myPlacementId = "SkipADay";
 
    void Start ()
    {
        // Set interactivity to be dependent on the Placement’s status:
        sdButton = GetComponent<Button>();
        // This is normally false before Initialize runs below; OnUnityAdsReady then enables the
        // button.
        sdButton.interactable = Advertisement.IsReady(myPlacementId);
 
        // Map the ShowRewardedVideo function to the button’s click listener:
        if (sdButton) {
            sdButton.onClick.AddListener(ShowRewardedVideo);
        }
 
        // Initialize the Ads listener and service:
        Advertisement.AddListener (this);
        Advertisement.Initialize (gameId, true);
    }
 
    void OnDestroy ()
    {
        // Without this, a destroyed button would still be called and would reward every later
        // show.
        Advertisement.RemoveListener (this);
    }
 
    // Implement a function for showing a rewarded video ad:
    void ShowRewardedVideo()
    {
        Advertisement.Show(myPlacementId);
    }
 
    // Implement IUnityAdsListener interface methods:
    public void OnUnityAdsReady(string placementId)
    {
        // If the ready Placement is rewarded, activate the button: 
        if (placementId == myPlacementId) {
            sdButton.interactable = true;
        }
    }
 
    public void OnUnityAdsDidFinish (string placementId, ShowResult showResult)
    {
        // Every listener hears every placement, so the rewarded video must not give day skips. The
        // reward goes through WriteToFile.writeTF, which WriteToFile's Awake must already have
        // set.
        if (placementId != myPlacementId) return;
        // Define conditional logic for each ad completion status:
        if (showResult == ShowResult.Finished) {
            // Reward the user for watching the ad to completion.
            WriteToFile.writeTF.daySkipCounter += 10;
            Debug.Log("Ad finished, give reward");
        } else if (showResult == ShowResult.Skipped) {
            // Do not reward the user for skipping the ad.
            Debug.Log("No reward because ad is not finished");
        } else if (showResult == ShowResult.Failed) {
            Debug.LogWarning("The ad did not finish due to an error.");
        } 
    }
 
    public void OnUnityAdsDidError (string message)
    {
    }
 
    public void OnUnityAdsDidStart (string placementId)
    {
    } 
}
