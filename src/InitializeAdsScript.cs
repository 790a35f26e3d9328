/*
 * Starts the Unity Ads service in test mode once, when this component starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class InitializeAdsScript : MonoBehaviour
{
    string gameId = "YOUR_UNITY_GAME_ID";
    bool testMode = true;
    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
    }
}
