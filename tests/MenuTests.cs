using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu side: splash, main menu, level select, loading, settings, shop, popups.</summary>
public class MenuTests
{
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
}
