/*
 * Holds string identifiers as static fields, so they are read through the class rather than from
 * an attached instance. They cover a leaderboard key, six in-app purchase product keys gathered
 * into one array, and per-platform app IDs and signatures for ad services. Start and Update are
 * empty, so the component does nothing at runtime.
 */
using UnityEngine;

public class IDs : MonoBehaviour {
    public static string LeaderboardID = "herorun_topscore1";

    public static string UpgradeEverythingInAppPurchaseId = "herorun_coinpack0_1";
    public static string UpgradeEverythingInAppPurchaseId1 = "herorun_coinpack1_1";
    public static string UpgradeEverythingInAppPurchaseId2 = "herorun_coinpack2_1";
    public static string UpgradeEverythingInAppPurchaseId3 = "herorun_coinpack3_1";
    public static string UpgradeEverythingInAppPurchaseId4 = "herorun_coinpack4_1";
    public static string UpgradeEverythingInAppPurchaseId5 = "no_ads";

    /// <summary>
    /// Static initializers run in textual order, so the six fields above are set before this array
    /// copies their values. Reassigning one of those fields later does not change the array entry.
    /// </summary>
    public static string[] InAppPurchaseIds = new string[] { UpgradeEverythingInAppPurchaseId, UpgradeEverythingInAppPurchaseId1, UpgradeEverythingInAppPurchaseId2, UpgradeEverythingInAppPurchaseId3, UpgradeEverythingInAppPurchaseId4, UpgradeEverythingInAppPurchaseId5 };

    /// <summary>
    /// Values are kept per platform, and each app ID pairs with the signature for the same
    /// platform.
    /// </summary>
    public static string chartBoostAppId_iOS = "YOUR_CHARTBOOST_APP_ID_IOS";
    public static string chartBoostAppSignature_iOS = "YOUR_CHARTBOOST_APP_SIGNATURE_IOS";

    public static string chartBoostAppId_Android = "YOUR_CHARTBOOST_APP_ID_ANDROID";
    public static string chartBoostAppSignature_Android = "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";

    public static string revmobID_iOS = "YOUR_REVMOB_APP_ID_IOS";
    public static string revmobID_Android = "YOUR_REVMOB_APP_ID_ANDROID";

    void Start () {
     
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
