/*
 * Checks the menu scenes (splash, main menu, level select, loading, settings, quit, shop, store
 * and popups) and the lucky-level bonus panel. Each test starts with Game.Start, presses buttons
 * by calling their handlers, and runs frames where a load or tween has to finish. It then asserts
 * on UI state and prefs. Results with no visible state, such as button sounds, purchases, opened
 * links and the remove-ads popup, are checked in the Debug.Log lines that Game.Log captures.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu side: splash, main menu, level select, loading, settings, shop, popups.</summary>
public class MenuTests
{
    /// <summary>
    /// The first SceneChange shows the loading text and hides hideObj[1]. The second, after that
    /// object is shown again, leaves it shown, so only the first tap acts. The load itself happens
    /// on the next frame.
    /// </summary>
    [Fact]
    public void SplashPlaysMenuMusicAndATapLoadsTheMenuOnce()
    {
        Game.Start("Splash");
        var sound = Game.Find<SoundController>();
        Assert.Same(sound.menu_music_clip, sound.audio_1.clip);
        Assert.True(sound.audio_1.isPlaying);
        var splash = Game.Find<SplashUI>();
        splash.SceneChange();
        Assert.Equal("Loading...", splash.Loading_txt.text);
        Assert.False(splash.hideObj[1].activeSelf);
        splash.hideObj[1].SetActive(true);
        splash.SceneChange();
        Assert.True(splash.hideObj[1].activeSelf);
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Going Home from an even level (2 here) logs the remove-ads popup while MainMenu loads.
    /// Loading MainMenu again without coming home does not log it. The stored cash and score show
    /// as menu text.
    /// </summary>
    [Fact]
    public void MainMenuShowsStoredCashAndScoreAndTheRemoveAdsPopUpOnceAfterHomeOnAnEvenLevel()
    {
        Game.Start("GamePlay", () =>
        {
            PlayerPrefs.SetInt("TotalCash", 250);
            PlayerPrefs.SetInt("TotalScore", 900);
            UIController.SelectedLevel = 2;
        });
        var home = Game.Log(() =>
        {
            Game.Find<UIManager>().pause.GetComponent<BaseUI>().Home();
            Host.Frames(2);
        });
        var menu = Game.Find<UIController>();
        Assert.Equal("250", menu.totalCash.text);
        Assert.Equal("900", menu.totalScore.text);
        var sound = Game.Find<SoundController>();
        Assert.Same(sound.menu_music_clip, sound.audio_1.clip);
        Assert.Contains("ShowRemoveAdsPopUp", home);
        var again = Game.Log(() =>
        {
            Host.Load("MainMenu");
            Host.Frame();
        });
        Assert.DoesNotContain("ShowRemoveAdsPopUp", again);
    }

    /// <summary>
    /// With no prefs for mode 1, one level button is interactable. After picking mode 2, whose pref
    /// is 4, four are. Level 1 of mode 2 has 2 stars stored, so its second star shows and its third
    /// does not. Back returns the mode button to from, puts the level panel at x = 440 and hides
    /// the play button and tip.
    /// </summary>
    [Fact]
    public void MissionModeShowsItsLevelGridAndTweensTheModeButtonsUntilBack()
    {
        Game.Start("MainMenu", () =>
        {
            PlayerPrefs.SetInt("MissionMode_2", 4);
            PlayerPrefs.SetInt("MissionModeStars_2_1", 2);
        });
        var menu = Game.Find<UIController>();
        var levels = Game.Find<LevelSelection>();
        Assert.Single(levels.levelList, b => b.GetComponent<Button>().interactable);
        menu.PressedMissionMode(2);
        Assert.Equal(4, levels.levelList.Count(b => b.GetComponent<Button>().interactable));
        Assert.Same(levels.LevelImgList[0], levels.levelList[3].GetComponent<Image>().sprite);
        Assert.Same(levels.LevelImgList[3], levels.levelList[4].GetComponent<Image>().sprite);
        Assert.True(levels.levelwiseStars[0].totalStar[1].activeSelf);
        Assert.False(levels.levelwiseStars[0].totalStar[2].activeSelf);
        Game.Wait(1);
        var mode = menu.missionModeAnim[1];
        Assert.Equal(mode.to, mode.transform.localPosition);

        levels.LevelsClick(2);
        levels.BackBtnClicked();
        Game.Wait(1);
        Assert.Equal(mode.from, mode.transform.localPosition);
        Assert.Equal(440f, levels.LevelUIPanel.transform.localPosition.x);
        Assert.False(levels.playBtn.activeSelf);
        Assert.False(levels.totalObjectivesList[0].activeSelf);
    }

    /// <summary>
    /// Clicking level 3 stores it as the selected level and shows a non-empty tip and the play
    /// button. Play then shows the loading panel.
    /// </summary>
    [Fact]
    public void PickingALevelShowsATipAndPlayOpensTheLoadingPanel()
    {
        Game.Start("MainMenu");
        var levels = Game.Find<LevelSelection>();
        levels.LevelsClick(3);
        Assert.Equal(3, UIController.SelectedLevel);
        var tip = levels.totalObjectivesList[0];
        Assert.True(tip.activeSelf);
        Assert.NotEmpty(tip.GetComponent<Text>().text);
        Assert.True(levels.playBtn.activeSelf);
        levels.PlayBtnClicked();
        Assert.True(levels.loadingPanel.activeSelf);
    }

    /// <summary>
    /// The bar is expected to hold 0.01 after one frame, so after 99 frames it is not yet full and
    /// continue is hidden. Three more frames reach full, clamped at 1 by Image, show continue and
    /// hide the bar. After Continue, GamePlay is not active at 4 frames but is by 8.
    /// </summary>
    [Fact]
    public void LoadingBarFillsThenContinueLoadsGamePlay()
    {
        Game.Start("MainMenu", () => UIController.SelectedLevel = 4);
        var levels = Game.Find<LevelSelection>();
        var loading = levels.loadingPanel.GetComponent<Loading_>();
        levels.PlayBtnClicked();
        Host.Frame();
        Assert.Equal(0.01f, loading.ProgressBarSlider.fillAmount, 4);
        Assert.Equal("level # 4", loading.levelNo.text);
        Host.Frames(98);
        Assert.False(loading.continueBtn.activeSelf);
        Host.Frames(3);
        Assert.Equal(1f, loading.ProgressBarSlider.fillAmount);
        Assert.True(loading.continueBtn.activeSelf);
        Assert.False(loading.ProgressBarPanel.activeSelf);

        loading.ContinueBtnClicked();
        Host.Frames(4);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Host.Frames(4);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Turning music off swaps its sprite and stops the first audio source, and turning it on
    /// restarts it. With sound off the button sound logs no PlayOneShot. The buttons check box
    /// marks itself, unmarks tilt and stores "buttons".
    /// </summary>
    [Fact]
    public void SettingsSwitchMusicSoundAndControls()
    {
        Game.Start("MainMenu");
        var options = Game.Find<OptionsUIController>();
        var sound = Game.Find<SoundController>();
        Assert.Same(options.btnOn_Img, options.music_Img.sprite);
        options.MusicClicked();
        Assert.Same(options.btnOff_Img, options.music_Img.sprite);
        Assert.False(sound.audio_1.isPlaying);
        options.MusicClicked();
        Assert.True(sound.audio_1.isPlaying);
        Assert.Contains("PlayOneShot(btn_sound_clip)", Game.Log(sound.ButtonSoundPlay));
        options.SoundClicked();
        Assert.Same(options.btnOff_Img, options.sound_Img.sprite);
        Assert.DoesNotContain("PlayOneShot", Game.Log(sound.ButtonSoundPlay));
        options.CheckBoxClicked("buttons");
        Assert.Same(options.checkboxOn, options.button_Img.sprite);
        Assert.Same(options.checkboxOff, options.tilt_Img.sprite);
        Assert.Equal("buttons", Constants_.GetVehicleControl());
    }

    /// <summary>No only plays the button sound. Yes kills the process, so it runs in a child
    /// process: the example started with "quit" opens the main menu and presses Yes.</summary>
    [Fact]
    public void QuitNoPlaysTheButtonSoundAndYesEndsTheGame()
    {
        Game.Start("MainMenu");
        Assert.Contains("PlayOneShot(btn_sound_clip)", Game.Log(Game.Find<QuitUIController>().NoPressed));
        // Example.dll must sit in the test assembly's base directory, where the child process
        // runs.
        var start = new System.Diagnostics.ProcessStartInfo("dotnet", "Example.dll quit")
        {
            WorkingDirectory = System.AppContext.BaseDirectory,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using var game = System.Diagnostics.Process.Start(start);
        // Error output is drained in the background while standard output is read to the end, so
        // neither redirected pipe can fill up and block the child.
        game.StandardError.ReadToEndAsync();
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        // Passing needs the Yes line, no "did not end" line and a nonzero exit code.
        Assert.Contains("Quit: Yes", output);
        Assert.DoesNotContain("did not end", output);
        Assert.NotEqual(0, game.ExitCode);
    }

    /// <summary>
    /// With 6500 cash, Left from the first vehicle wraps to index 4, priced 10000. Two Rights wrap
    /// through 0 to 1, which is locked, so continue is off. Confirming leaves 500, so vehicle 1
    /// cost 6000, and both its locks go. Colour 5 paints its body and selects sticker material 1.
    /// Continue takes Energy from 2 to 1, opens loading and hides the shop. Back shows the new
    /// cash.
    /// </summary>
    [Fact]
    public void VehicleShopBrowsesBuysPaintsAndContinues()
    {
        Game.Start("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 6500));
        var shop = Game.Find<VehicleSelection>();
        shop.ArrowBtnClicked("Left");
        Assert.Equal(4, shop.Counter);
        Assert.True(shop.vehicleList[4].activeSelf);
        Assert.Equal("10000", shop.vehicleBuy_txt.text);
        shop.ArrowBtnClicked("Right");
        shop.ArrowBtnClicked("Right");
        Assert.Equal(1, shop.Counter);
        Assert.True(shop.vehicle_CenterLock.activeSelf);
        Assert.False(shop.continueBtn.GetComponent<Button>().interactable);

        shop.vehicleBuyBtnClicked();
        var popUp = shop.purchasingPopUp.GetComponent<PurchasingPopUp>();
        Assert.Equal("Confirmation", popUp.title.text);
        popUp.YesBtnClicked();
        Assert.False(shop.purchasingPopUp.activeSelf);
        Assert.Equal(500, Constants_.GetTotalCash());
        Assert.False(shop.vehicle_CenterLock.activeSelf);
        Assert.False(shop.vehicle_LowerLockList[1].activeSelf);

        shop.ColorClicked(5);
        Assert.Equal(shop.vehicleColorList[5], shop.vehicleBodyList[1].GetComponent<MeshRenderer>().material.color);
        var stickers = shop.vehicleList[1].GetComponent<Stickers>();
        Assert.Same(stickers.matList[1], stickers.stickersList[0].material);

        PlayerPrefs.SetFloat("Energy", 2);
        shop.ContinueBtnClicked();
        Assert.Equal(1f, PlayerPrefs.GetFloat("Energy"));
        Assert.True(shop.loadingPanel.activeSelf);
        Assert.False(shop.vehicleSelection_UI.activeSelf);
        shop.BackBtnClicked();
        Assert.Equal("500", Game.Find<UIController>().totalCash.text);
    }

    /// <summary>
    /// Free cash pressed while the store is open opens no PopUp. The store is placed under the menu
    /// and slides to its tween's to position, and Back destroys it after a frame. Free cash on its
    /// own opens a PopUp, which Back also destroys after a frame.
    /// </summary>
    [Fact]
    public void StoreAndFreeCashPopUpsOpenOneAtATime()
    {
        Game.Start("MainMenu");
        var menu = Game.Find<UIController>();
        menu.StoreBtnClicked();
        menu.FreeCashBtnClicked();
        Game.Wait(1);
        var store = Game.Find<Store>();
        Assert.Same(menu.transform, store.transform.parent);
        Assert.Equal(store.tweenPos.to, store.transform.localPosition);
        Assert.Null(Game.Find<PopUp>());
        store.BackBtnClicked();
        Host.Frame();
        Assert.Null(Game.Find<Store>());

        menu.FreeCashBtnClicked();
        Host.Frame();
        var cash = Game.Find<PopUp>();
        cash.InitPopUp("Free Cash", "Watch a video for gold", "Watch", "back");
        Assert.Equal("Free Cash", cash.title_txt.text);
        Assert.Equal("Watch a video for gold", cash.msg_txt.text);
        Assert.Equal("Watch", cash.btn_txt.text);
        cash.BackBtn();
        Host.Frame();
        Assert.Null(Game.Find<PopUp>());
    }

    /// <summary>
    /// The purchase request shows in the log, but no RemoveAds pref is stored.
    /// </summary>
    [Fact]
    public void RemoveAdsGoesToBillingWhichAnswersUnpaid()
    {
        Game.Start("MainMenu");
        var log = Game.Log(() => Game.Find<UIController>().RemoveAds());
        Assert.Contains("PurchaseProduct(remove_ads)", log);
        Assert.False(PlayerPrefs.HasKey("RemoveAds"));
    }

    /// <summary>
    /// Each link is checked by its OpenURL log line. More Games Yes also hides its panel, and the
    /// rating link ends with the application identifier.
    /// </summary>
    [Fact]
    public void MoreGamesAndRateUsOpenTheirStoreAddresses()
    {
        Game.Start("MainMenu");
        var menu = Game.Find<UIController>();
        menu.MoreGameBtnClicked();
        Assert.True(menu.moreGames.activeSelf);
        var more = Game.Log(menu.MoreGamesYes);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", more);
        Assert.False(menu.moreGames.activeSelf);
        var rate = Game.Log(menu.RateUsBtnClicked);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, rate);
    }

    /// <summary>
    /// Level 3 counts as the lucky level, so completing it opens the bonus. Cash starts at 0 after
    /// DeleteAll, so total cash equals the reward drawn: 100, 150 or 200. Closing the panel moves
    /// the bonus to level 6, locks it and stores 1 in luckyLevelStatus0.
    /// </summary>
    [Fact]
    public void LuckyLevelBonusUnlocksOnItsLevelAndPaysGold()
    {
        Game.Start("GamePlay", () => UIController.SelectedLevel = 3);
        Game.Find<UIManager>().LevelComplete();
        Host.Frame();
        var bonus = Game.Find<GameStatePanel>();
        Assert.Equal("on Level: 3", bonus.ref_BonusText.text);
        Assert.True(bonus.ref_Bonus_btn.interactable);
        Assert.True(bonus.ref_HandPointing.activeSelf);
        Assert.False(bonus.ref_Locker.enabled);
        bonus.showRewardPOP();
        int gold = Constants_.GetTotalCash();
        Assert.Contains(gold, new[] { 100, 150, 200 });
        Assert.Equal("You have been awarded with " + gold + " Gold", bonus.ref_bonusMsg.text);
        // Select is lazy: the 60 draws run only when Distinct enumerates drawn, and every
        // inventory sprite is expected to come up at least once.
        var drawn = Enumerable.Range(0, 60).Select(_ => { bonus.showRewardPOP(); return bonus.ref_inventory.sprite; });
        Assert.Equal(bonus.ref_inventorySprites.Length, drawn.Distinct().Count());
        bonus.disableCongratsPanel();
        Assert.Equal("On Level: 6", bonus.ref_BonusText.text);
        Assert.False(bonus.ref_Bonus_btn.interactable);
        Assert.True(bonus.ref_Locker.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
    }
}
