/*
 * Holds ad settings in an asset made from the editor's create menu: banner, interstitial and two
 * rewarded video unit ids for each platform, two load behaviour flags, and the chance that a
 * full-screen ad appears.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Ads settings", menuName = "Ads Settings")]
public class AdsInfo : ScriptableObject
{
    public bool isBannerShowAtLoaded;
    public bool isRequestImmedatelyAfterLoadFail;
    [Header("Ads setting")]
    [Header("Banner id")]
    public string androidAdsBannerId = string.Empty;
    public string iosAdsIdBannerId = string.Empty;
    [Header("Full id")]
    public string androidAdsInterstitialId = string.Empty;
    public string iosAdsInterstitialId = string.Empty; 
    [Header("video coin reward id")]
    public string androidAdsVideoRewardCoinsId = string.Empty; 
    public string iosAdsAdsVideoRewardCoinsId = string.Empty;  
    [Header("video extra live reward id")]
    public string androidAdsVideoRewardExtraLivesId = string.Empty;
    public string iosAdsAdsVideoRewardExtraLivesId = string.Empty;
    [Header("Appearance params")]
    [Range(0.0f, 1.0f)]
    public float fullAdsAppearanceChance = 0.7f;
}
