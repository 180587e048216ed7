// Stand-in for the ad, analytics and billing service. Every member that the scripts call prints
// its name and arguments to the game's log and shows nothing; a purchase always answers unpaid.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public event Action<bool, string> OnItemPurchased;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    static void Say(string call) => Debug.Log("AdsManager." + call);

    public void PurchaseProduct(string sku)
    {
        Say("PurchaseProduct(" + sku + ")");
        OnItemPurchased?.Invoke(false, sku);
    }

    public void SetCanvas(GameObject canvas) => Say("SetCanvas(" + canvas.name + ")");
    public void SetEvent(string name) => Say("SetEvent(" + name + ")");
    public void ShowBanner() => Say("ShowBanner()");
    public void HideBanner() => Say("HideBanner()");
    public void ShowRemoveAdsPopUp() => Say("ShowRemoveAdsPopUp()");
    public void ShowRateUsPopUp() => Say("ShowRateUsPopUp()");
    public void OnReplayButton() => Say("OnReplayButton()");
    public void OnHomeButton() => Say("OnHomeButton()");
    public void OnNextButton() => Say("OnNextButton()");
    public void OnExitScreen() => Say("OnExitScreen()");
    public void OnSettingsScreen() => Say("OnSettingsScreen()");
    public void OnMoreGames() => Say("OnMoreGames()");
    public void OnLoading() => Say("OnLoading()");
    public void OnGameFail() => Say("OnGameFail()");
    public void OnGameComplete() => Say("OnGameComplete()");
    public void OnGamePause() => Say("OnGamePause()");
}
