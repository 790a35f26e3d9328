/*
 * Starts the Unity Ads service when the scene starts, then a coroutine polls every half second
 * until the banner placement reports ready and shows that banner once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
public class BannerAdsScript : MonoBehaviour
{
    public string gameId = "YOUR_UNITY_GAME_ID";
    public string placementId = "BottomBanner";
    public bool testMode = true;
    void Start()
    {
        Advertisement.Initialize(gameId, testMode);
        StartCoroutine(ShowBannerWhenReady());
    }
    IEnumerator ShowBannerWhenReady()
    {
        while (!Advertisement.IsReady(placementId))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Banner.Show(placementId);
    }
}
