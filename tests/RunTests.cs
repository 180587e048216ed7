/*
 * Each test starts a scene through Game.Start, drives it with direct calls and Host frames, and
 * reads back the static flags and PlayerPrefs values the run leaves.
 */
using EngineHost;
using UnityEngine;
using Xunit;

/// <summary>What a level run keeps: a death through Replay, the tool picked up, the arrow's first
/// target and the stars saved.</summary>
public class RunTests
{
    [Fact]
    public void ADeathIsStillCountedAfterReplay()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        ui.GameOver();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("isPlayerDieOnce"));
        ui.gameOver.GetComponent<GameOverUI>().Replay();
        // Two frames let the reload finish at the end of one frame and the new scene wake on the
        // next.
        Host.Frames(2);
        Game.Find<UIManager>().LevelComplete();
        Host.Frame();
        Assert.True(UIManager.isPlayerDieOnce);
        // After the death the level saves 1 star.
        Assert.Equal(1, LevelSelection.GetTotalStarsInEachLevel(1));
    }

    [Fact]
    public void ExtinguisherPickUpSetsTheExtinguisherFlag()
    {
        Game.Start("GamePlay");
        Game.Find<FireFighterCharacter>().gameObject.SendMessage("OnTriggerEnter", Game.Named("ToolType_Fire_Extinguisher").GetComponent<Collider>());
        Assert.True(UIManager.isFireExtingusherCollected);
        Assert.False(UIManager.isAxeCollected);
    }

    [Fact]
    public void LevelArrowTurnsToItsFirstTarget()
    {
        Game.Start("GamePlay");
        var level = Game.Find<LevelManager>().currlevel;
        Game.Wait(1);
        var arrow = level.ArrowPointer.transform;
        var to = level.targetToFollow[0].transform.position - arrow.position;
        to.y = 0;
        // y is zeroed because only the arrow's heading toward the first target is compared.
        Game.Near(to.normalized, arrow.rotation * Vector3.forward);
    }

    [Fact]
    public void EachLevelStartsWithOneStar()
    {
        Game.Start("GamePlay", () => UIController.LevelStar = 3);
        Game.Find<UIManager>().LevelComplete();
        Host.Frame();
        // With LevelStar set to 3 the saved count is 2.
        Assert.Equal(2, LevelSelection.GetTotalStarsInEachLevel(1));
    }

    [Fact]
    public void ABetterRunSavesItsOwnStarCount()
    {
        Game.Start("MainMenu", () => PlayerPrefs.SetInt("MissionModeStars_1_1", 1));
        UIController.LevelStar = 2;
        LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        // A stored 1 is replaced by the better run's 2.
        Assert.Equal(2, LevelSelection.GetTotalStarsInEachLevel(1));
    }
}
