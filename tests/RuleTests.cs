/*
 * Each test starts a scene through Game.Start, in some cases seeding PlayerPrefs or the static
 * selections in UIController first, then calls the game's handlers directly or through SendMessage
 * and checks the PlayerPrefs values, static fields and UI state they leave. The expected numbers
 * pin down the prices, limits and thresholds the game's code keeps.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the game rests on, and the harmless mistakes that its code checks for.</summary>
public class RuleTests
{
    [Fact]
    public void CashNeverGoesBelowZeroAndTotalsAddUp()
    {
        Game.Start("MainMenu");
        // SetTotalCash adds to the stored amount (100 + 50 = 150), and consuming 200 of 150 leaves
        // 0, not -50; scores add the same way, 100 + 150 = 250.
        Constants_.SetTotalCash(100);
        Constants_.SetTotalCash(50);
        Assert.Equal(150, Constants_.GetTotalCash());
        Constants_.ConsumeTotalCash(200);
        Assert.Equal(0, Constants_.GetTotalCash());
        Constants_.SetTotalScore(100);
        Constants_.SetTotalScore(150);
        Assert.Equal(250, Constants_.GetTotalScore());
    }

    [Fact]
    public void OnlyTheHighestUnlockedLevelUnlocksTheNextAndNeverPastTen()
    {
        Game.Start("MainMenu", () => PlayerPrefs.SetInt("MissionMode_1", 3));
        // With three levels open, finishing level 2 leaves 3, finishing level 3, the highest open
        // one, gives 4, and at ten finishing level 10 stays at 10.
        UIController.SelectedLevel = 2;
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(3, LevelSelection.GetTotalUnlockLevels());
        UIController.SelectedLevel = 3;
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(4, LevelSelection.GetTotalUnlockLevels());
        PlayerPrefs.SetInt("MissionMode_1", 10);
        UIController.SelectedLevel = 10;
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(10, LevelSelection.GetTotalUnlockLevels());
    }

    [Fact]
    public void ModeThreeUsesTheLastTenLevelsAndTheThirdSky()
    {
        Game.Start("GamePlay", () =>
        {
            UIController.SelectedMissionMode = 3;
            UIController.SelectedLevel = 10;
        });
        var manager = Game.Find<LevelManager>();
        // Mode 3, level 10 is list index (3 - 1) * 10 + 10 - 1 = 29, and the sky index is 3 - 1 =
        // 2.
        Assert.Same(manager.LevelList[29], manager.currlevel.gameObject);
        Assert.Same(manager.skyList[2], manager.mainCamSkybox.material);
    }

    [Fact]
    public void FireBurnsOnEntryOnceUntilExitAndOnStayAfterFiftyCalls()
    {
        Game.Start("GamePlay");
        var health = Game.Find<UIManager>().playerHealth;
        LevelTests.Touch("OnTriggerEnter", "Fire");
        LevelTests.Touch("OnTriggerEnter", "Fire");
        // The second entry without an exit is ignored, so health is 0.7; each burn takes 0.3, and
        // entering again after the exit gives 0.4.
        Assert.Equal(0.7f, health.fillAmount, 4);
        LevelTests.Touch("OnTriggerExit", "Fire");
        LevelTests.Touch("OnTriggerEnter", "Fire");
        Assert.Equal(0.4f, health.fillAmount, 4);
        for (int i = 0; i < 50; i++) LevelTests.Touch("OnTriggerStay", "Fire");
        // Fifty stay calls are not yet enough for another burn.
        Assert.Equal(0.4f, health.fillAmount, 4);
    }

    [Fact]
    public void FireShrinksAfter50And150WaterHitsAndIgnoresOtherParticles()
    {
        Game.Start("GamePlay");
        var fire = Game.Find<FireParticleSystem>();
        var particles = fire.GetComponent<ParticleSystem>();
        // A hit from Rock counts for nothing; if it counted, the 50th water hit below would
        // already shrink the fire.
        fire.gameObject.SendMessage("OnParticleCollision", Game.Named("Rock"));
        LevelTests.Spray(fire, 50);
        Assert.Equal(1f, particles.startSize);
        LevelTests.Spray(fire, 1);
        // The size drops on the 51st water hit, to 0.5, and again on the 151st, to 0.2.
        Assert.Equal(0.5f, particles.startSize);
        LevelTests.Spray(fire, 99);
        Assert.Equal(0.5f, particles.startSize);
        LevelTests.Spray(fire, 1);
        Assert.Equal(0.2f, particles.startSize);
    }

    [Fact]
    public void FinalDestinationWaitsForTheLastTask()
    {
        Game.Start("GamePlay");
        var level = Game.Find<LevelManager>().currlevel;
        new GameObject("RescueTask").transform.SetParent(level.TaskList.transform);
        LevelTests.Spray(Game.Find<FireParticleSystem>(), 301);
        // The frame flushes the Destroy, so the fire is gone, yet the panel stays hidden while the
        // added task remains.
        Host.Frame();
        Assert.Null(Game.Find<FireParticleSystem>());
        Assert.False(level.FinalDestinationPanel.activeSelf);
    }

    [Fact]
    public void MusicSettingGatesMusicAndSoundSettingGatesToolSounds()
    {
        Game.Start("MainMenu");
        var sound = Game.Find<SoundController>();
        // A setting of 1 turns music off, so none of the four music calls sets a clip; with 0,
        // StopMusicCheck puts the menu clip back.
        Constants_.setMusic(1);
        sound.audio_1.clip = null;
        sound.MenuMusicPlay();
        sound.IngameMusicPlay();
        sound.LevelCompleteSound();
        sound.GameOverSound();
        Assert.Null(sound.audio_1.clip);
        Constants_.setMusic(0);
        sound.StopMusicCheck();
        Assert.Same(sound.menu_music_clip, sound.audio_1.clip);

        // Sound works the same way, 1 blocking tool sounds and 0 letting them play; StopToolsSound
        // stops the second source even while the setting is 1.
        Constants_.setSound(1);
        sound.Fire_ExtingusherSoundPlay();
        sound.DoorKeySoundPlay();
        Assert.Null(sound.audio_2.clip);
        Constants_.setSound(0);
        sound.DoorKeySoundPlay();
        Assert.True(sound.audio_2.isPlaying);
        Constants_.setSound(1);
        sound.StopToolsSound();
        Assert.False(sound.audio_2.isPlaying);
    }

    [Fact]
    public void OnlyTheFirstVehicleIsOwnedAndAColourCostsItsPrice()
    {
        Game.Start("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 1600));
        var shop = Game.Find<VehicleSelection>();
        // Only the first vehicle's lower lock is hidden, and no colour can be chosen before it is
        // bought.
        Assert.Equal(new[] { false, true, true, true, true }, shop.vehicle_LowerLockList.Select(l => l.activeSelf));
        Assert.False(shop.vehicle_CenterLock.activeSelf);
        Assert.Equal("5000", shop.vehicleBuy_txt.text);
        Assert.All(shop.ColorList, c => Assert.False(c.GetComponent<Button>().interactable));
        shop.ColorBuyBtnClicked(1);
        var popUp = shop.purchasingPopUp.GetComponent<PurchasingPopUp>();
        Assert.Equal("Are You Sure ?", popUp.msg.text);
        Assert.True(popUp.yesBtn.activeSelf && popUp.noBtn.activeSelf && !popUp.storeBtn.activeSelf);
        popUp.YesBtnClicked();
        // 1600 - 100 = 1500 is the price of colour 1; buying it enables that colour and hides its
        // buy button, while colour 0 keeps its own.
        Assert.Equal(100, Constants_.GetTotalCash());
        Assert.True(shop.ColorList[1].GetComponent<Button>().interactable);
        Assert.False(shop.ColorBtnList[1].activeSelf);
        Assert.True(shop.ColorBtnList[0].activeSelf);
        PlayerPrefs.SetInt("TotalCash", 3500);
        shop.ColorBuyBtnClicked(5);
        Assert.True(popUp.gameObject.activeSelf);
        popUp.YesBtnClicked();
        // With exactly 3500 the purchase of colour 5 goes through and leaves 0, so cash equal to
        // the price is enough.
        Assert.Equal(0, Constants_.GetTotalCash());
        Assert.True(shop.ColorList[5].GetComponent<Button>().interactable);
    }

    [Fact]
    public void NotEnoughGoldShowsTheWarningThatLeadsToTheStore()
    {
        Game.Start("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 999));
        var shop = Game.Find<VehicleSelection>();
        // 999 is not enough for colour 0, so the warning opens, and going through the store and
        // Back spends nothing.
        shop.ColorBuyBtnClicked(0);
        var popUp = shop.purchasingPopUp.GetComponent<PurchasingPopUp>();
        Assert.Equal("Warning", popUp.title.text);
        Assert.True(popUp.backBtn.activeSelf && popUp.storeBtn.activeSelf && !popUp.yesBtn.activeSelf);
        popUp.StoreBtnClicked();
        Assert.True(popUp.storePop.activeSelf);
        popUp.BackBtnClicked();
        Assert.False(popUp.gameObject.activeSelf);
        Assert.Equal(999, Constants_.GetTotalCash());
    }

    [Fact]
    public void NoEnergyShowsItsPopUpAndUnlimitedEnergyNeedsMoreThanTen()
    {
        Game.Start("MainMenu");
        var shop = Game.Find<VehicleSelection>();
        shop.ContinueBtnClicked();
        // With no energy saved, Continue opens the message pop-up in place of the cars panel.
        Assert.True(shop.MsgPopUp.activeSelf);
        Assert.False(shop.carsPanel.activeSelf);
        shop.BackBtnPopUp();
        Assert.False(shop.MsgPopUp.activeSelf);
        Assert.True(shop.carsPanel.activeSelf);
        PlayerPrefs.SetInt("UnlimitedEnergy", 1);
        PlayerPrefs.SetFloat("Energy", 10);
        shop.ContinueBtnClicked();
        // Unlimited energy still needs more than 10: 10 is turned away, 11 reaches loading and the
        // energy stays at 11.
        Assert.False(shop.loadingPanel.activeSelf);
        shop.BackBtnPopUp();
        PlayerPrefs.SetFloat("Energy", 11);
        shop.ContinueBtnClicked();
        Assert.True(shop.loadingPanel.activeSelf);
        Assert.Equal(11f, PlayerPrefs.GetFloat("Energy"));
    }

    [Fact]
    public void LuckyLevelSkipsClaimedOnesStaysLockedElsewhereAndClaimsStopAtTheLast()
    {
        Game.Start("GamePlay", () =>
        {
            UIController.SelectedLevel = 2;
            PlayerPrefs.SetInt("luckyLevelStatus0", 1);
        });
        Game.Find<UIManager>().LevelComplete();
        Host.Frame();
        var bonus = Game.Find<GameStatePanel>();
        // With luckyLevelStatus0 already 1, the text points at level 6, and the bonus button stays
        // off on level 2.
        Assert.Equal("on Level: 6", bonus.ref_BonusText.text);
        Assert.False(bonus.ref_Bonus_btn.interactable);
        bonus.disableCongratsPanel();
        // Closing the panel moves on to level 9; closing it again stays at 9, and
        // luckyLevelStatus2 becomes 1.
        Assert.Equal("On Level: 9", bonus.ref_BonusText.text);
        bonus.disableCongratsPanel();
        Assert.Equal("On Level: 9", bonus.ref_BonusText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus2"));
    }
}
