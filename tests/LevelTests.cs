/*
 * Drives the GamePlay scene, and the main menu's model, through the engine host and checks how the
 * game responds. Each test calls Game.Start first, which clears prefs and static state, loads the
 * scene and runs one frame. The test then calls the game's handlers directly, sends engine
 * messages such as OnTriggerEnter to objects found by name, or advances time with Host.Frame,
 * Host.Frames and Game.Wait before it asserts. The scripts keep static state and the prefs are
 * shared, so the tests rely on Game.Start resetting them and on test parallelization being off.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The game side: a level of the GamePlay scene.</summary>
public class LevelTests
{
    /// <summary>
    /// Looked up again on every use, so it always means the hero of the scene loaded at that
    /// moment, even after a reload.
    /// </summary>
    static FireFighterCharacter Hero => Game.Find<FireFighterCharacter>();

    /// <summary>
    /// Calls the hero's handler named by method with the collider of the object named other, as the
    /// physics step would report the contact. The named object must exist and have a Collider.
    /// </summary>
    internal static void Touch(string method, string other) =>
        Hero.gameObject.SendMessage(method, Game.Named(other).GetComponent<Collider>());

    /// <summary>
    /// The setup runs before the scene loads, so this test shows what level start reads and what it
    /// resets: the door key flag is cleared and a timeScale of 0 is put back to 1. For mode 2,
    /// level 3 the test expects the only active level to be list index 12, the second sky and light
    /// colour, and the in-game music on the first audio source.
    /// </summary>
    [Fact]
    public void LevelStartSwitchesOnTheModesLevelAndPlacesThePlayer()
    {
        Game.Start("GamePlay", () =>
        {
            UIController.SelectedMissionMode = 2;
            UIController.SelectedLevel = 3;
            UIManager.isDoorKeyCollected = true;
            Time.timeScale = 0;
        });
        var manager = Game.Find<LevelManager>();
        Assert.Equal("Level_2_3", manager.currlevel.name);
        Assert.Same(manager.LevelList[12], Assert.Single(manager.LevelList, l => l.activeSelf));
        Assert.Same(manager.skyList[1], manager.mainCamSkybox.material);
        Assert.Equal(manager.lightColorList[1], manager.directionalLight.color);
        Assert.Equal(manager.currlevel.playerPos.localPosition, Hero.transform.localPosition);
        Assert.True(Hero.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.False(UIManager.isDoorKeyCollected);
        Assert.Equal(1f, Time.timeScale);
        var sound = Game.Find<SoundController>();
        Assert.Same(sound.ingame_music_clip, sound.audio_1.clip);
    }

    /// <summary>
    /// An axis of -0.5 is expected to give the animator a Speed of -1, not -0.5, and to move the
    /// extinguisher to the run pose. An axis of 0 gives 0 and the idle pose. Each change needs a
    /// frame before the update reads it.
    /// </summary>
    [Fact]
    public void JoystickDrivesTheRunAnimationAndTheExtinguisherPose()
    {
        Game.Start("GamePlay");
        Hero.myJoystick.axisY.axisValue = -0.5f;
        Host.Frame();
        Assert.Equal(-1f, Hero.fireFighterAnimator.GetFloat("Speed"));
        Game.Near(Hero.fireRunPos.transform.position, Hero.fire_extingusher.transform.position);
        Hero.myJoystick.axisY.axisValue = 0;
        Host.Frame();
        Assert.Equal(0f, Hero.fireFighterAnimator.GetFloat("Speed"));
        Game.Near(Hero.fireIdlePos.transform.position, Hero.fire_extingusher.transform.position);
    }

    /// <summary>
    /// After picking up the extinguisher and then the key, only the fourth model is shown. The
    /// third control button, the inventory button and the key's slot at index 2 are marked, and the
    /// extinguisher is dropped from the level's arrow targets.
    /// </summary>
    [Fact]
    public void PickingUpAToolShowsItsModelButtonsAndSlot()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        var level = Game.Find<LevelManager>().currlevel;
        Touch("OnTriggerEnter", "ToolType_Fire_Extinguisher");
        Touch("OnTriggerEnter", "ToolType_DoorKey");
        Assert.False(Game.Named("ToolType_DoorKey").activeSelf);
        Assert.Equal(new[] { false, false, false, true }, Hero.modelObjectsList.Select(m => m.activeSelf));
        Assert.Equal(new[] { false, false, true }, ui.playerControlsBtn.Select(b => b.activeSelf));
        Assert.True(ui.InventoryBtn.activeSelf);
        Assert.True(ui.InventoryObjects[2].GetComponent<Button>().interactable);
        Assert.True(ui.InventoryObjects[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(ui.InventoryObjects[1].transform.GetChild(0).gameObject.activeSelf);
        Assert.True(UIManager.isDoorKeyCollected);
        Assert.DoesNotContain(level.targetToFollow, t => t.name == "ToolType_Fire_Extinguisher");
    }

    /// <summary>
    /// The hits alternate between the first two tool colliders (i % 2), so both add to the same
    /// count. After five hits the door's collider is still off; the sixth turns it on.
    /// </summary>
    [Fact]
    public void ToolHitsOpenTheDoorOnTheSixthAndReleaseStopsEverything()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        var door = Game.Named("Door");
        var opener = Game.Named("DoorLock");
        ui.AxeBtnClicked();
        Assert.True(ui.ToolsColliderList[0].enabled);
        Assert.True(Hero.fireFighterAnimator.GetBool("CanAct"));
        for (int i = 0; i < 5; i++)
            opener.SendMessage("OnTriggerEnter", ui.ToolsColliderList[i % 2]);
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        opener.SendMessage("OnTriggerEnter", ui.ToolsColliderList[1]);
        Assert.True(door.GetComponent<BoxCollider>().enabled);

        // The door turns to 90 degrees within a second of the hero entering, and back to 0 within
        // a second of a civilian leaving. The 2 is the number of decimal places compared.
        door.SendMessage("OnTriggerEnter", Hero.GetComponent<Collider>());
        Game.Wait(1);
        Assert.Equal(90f, door.transform.localEulerAngles.y, 2);
        door.SendMessage("OnTriggerExit", Game.Named("Civilian_1").GetComponent<Collider>());
        Game.Wait(1);
        Assert.Equal(0f, door.transform.localEulerAngles.y, 2);

        // Releasing the button stops the spray and its sound on the second audio source, clears
        // CanAct and disables every tool collider.
        ui.FireExtingusherBtnClicked();
        var sound = Game.Find<SoundController>();
        Assert.True(Hero.smokeParticles.activeSelf);
        Assert.Same(sound.fire_Extingusher, sound.audio_2.clip);
        Assert.True(sound.audio_2.isPlaying);
        ui.PressUpBtn();
        Assert.False(Hero.smokeParticles.activeSelf);
        Assert.False(sound.audio_2.isPlaying);
        Assert.False(Hero.fireFighterAnimator.GetBool("CanAct"));
        Assert.All(ui.ToolsColliderList, c => Assert.False(c.enabled));
    }

    /// <summary>
    /// Each call counts as one particle hit from the hero's spray, sent through the same message
    /// the particle system sends.
    /// </summary>
    internal static void Spray(FireParticleSystem fire, int hits)
    {
        for (int i = 0; i < hits; i++) fire.gameObject.SendMessage("OnParticleCollision", Hero.smokeParticles);
    }

    /// <summary>
    /// After 300 hits and a frame the fire still exists. The 301st hit sets its start size to 0 at
    /// once, and the object is gone only after the next frame. Assert.True(fire) uses the engine
    /// Object's bool conversion, which turns false once the object is destroyed. Putting the fire
    /// out enables the first watcher's CivilianMove, shows the final panel, leaves a Smoke clone
    /// under the level and drops Fire from the targets.
    /// </summary>
    [Fact]
    public void WaterPutsTheFireOutOnThe301stHitAndFreesTheCivilians()
    {
        Game.Start("GamePlay");
        var level = Game.Find<LevelManager>().currlevel;
        var fire = Game.Find<FireParticleSystem>();
        var civilian = fire.AudienceList[0].GetComponent<CivilianMove>();
        Assert.False(civilian.enabled);
        Spray(fire, 300);
        Host.Frame();
        Assert.True(fire);
        Assert.False(level.FinalDestinationPanel.activeSelf);
        Spray(fire, 1);
        Assert.Equal(0f, fire.GetComponent<ParticleSystem>().startSize);
        Host.Frame();
        Assert.False(fire);
        Assert.True(civilian.enabled);
        Assert.True(level.FinalDestinationPanel.activeSelf);
        Assert.Same(level.transform, Game.Named("Smoke(Clone)").transform.parent);
        Assert.DoesNotContain(level.targetToFollow, t => t.name == "Fire");
    }

    /// <summary>
    /// Frames here last 0.1 s. The civilian is still idle 0.5 s after the fire goes out and walks
    /// at walkSpeed by 2.5 s. Over 600 more frames (60 s) the loop counts idle-to-walk changes by
    /// reading the state before and after each frame. It expects at least two changes, a y of 0 on
    /// every frame, and an end point within walkRadius + 1 of midPoint.
    /// </summary>
    [Fact]
    public void FreedCiviliansWanderOnTheGroundAndSwitchBetweenWalkAndIdle()
    {
        Game.Start("GamePlay");
        var fire = Game.Find<FireParticleSystem>();
        var civilian = fire.AudienceList[1].GetComponent<CivilianMove>();
        Spray(fire, 301);
        var start = civilian.transform.position;
        Host.Frames(5, 0.1f);
        Assert.False(fire);
        Assert.False(civilian.Anim.GetBool("isRunning"));
        Host.Frames(20, 0.1f);
        Assert.True(civilian.Anim.GetBool("isRunning"));
        Assert.Equal(civilian.walkSpeed, civilian.Agent.speed);
        int walks = 0;
        for (int frame = 0; frame < 600; frame++)
        {
            bool walking = civilian.Anim.GetBool("isRunning");
            Host.Frame(0.1f);
            if (!walking && civilian.Anim.GetBool("isRunning")) walks++;
            Assert.Equal(0f, civilian.transform.position.y);
        }
        Assert.InRange(walks, 2, 600);
        Assert.NotEqual(start, civilian.transform.position);
        Assert.True(civilian.midPoint);
        Assert.True(Vector3.Distance(civilian.midPoint.position, civilian.transform.position) <= civilian.walkRadius + 1);
    }

    /// <summary>
    /// The first touch of the fire takes 0.3 of health, from 1 to 0.7. Each later run of 51
    /// OnTriggerStay calls is expected to take another 0.3: the second burn leaves 0.4 with no game
    /// over, and the third reaches 0 and shows game over.
    /// </summary>
    [Fact]
    public void BurnsCostHealthAndTheThirdEndsTheGame()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        Touch("OnTriggerEnter", "Fire");
        Assert.Equal(0.7f, ui.playerHealth.fillAmount, 4);
        for (int i = 0; i < 51; i++) Touch("OnTriggerStay", "Fire");
        Assert.Equal(0.4f, ui.playerHealth.fillAmount, 4);
        Assert.False(ui.gameOver.activeSelf);
        for (int i = 0; i < 51; i++) Touch("OnTriggerStay", "Fire");
        Assert.Equal(0f, ui.playerHealth.fillAmount);
        Assert.True(ui.gameOver.activeSelf);
    }

    /// <summary>
    /// After a frame the star is gone and its particle clone sits where the trigger was. LevelStar
    /// rises from the 1 that Game.Start sets to 2.
    /// </summary>
    [Fact]
    public void StarsBurstIntoParticlesAndCount()
    {
        Game.Start("GamePlay");
        var star = Game.Named("StarTrigger").transform.position;
        Touch("OnTriggerEnter", "StarTrigger");
        Host.Frame();
        Assert.Null(Game.Named("Star"));
        Assert.Equal(star, Game.Named("StarParticles(Clone)").transform.position);
        Assert.Equal(2, UIController.LevelStar);
        Assert.True(UIManager.isStarCollect);
    }

    /// <summary>
    /// Mode 1 starts with one unlocked level and a score of 40. Completing the level with the star
    /// gives bonuses of 100 + 50 = 150, a score of 190, two unlocked levels and 3 stars stored for
    /// level 1. The popup has a 0.5 s delay: after Game.Wait(0.4f), or 24 frames, it is still
    /// hidden, and 12 more frames pass the delay.
    /// </summary>
    [Fact]
    public void LevelCompleteShowsBonusesAddsScoreUnlocksAndSavesStars()
    {
        Game.Start("GamePlay", () =>
        {
            PlayerPrefs.SetInt("MissionMode_1", 1);
            PlayerPrefs.SetInt("TotalScore", 40);
        });
        var ui = Game.Find<UIManager>();
        Touch("OnTriggerEnter", "StarTrigger");
        ui.DelayPopUpShow("LevelComplete", 0.5f);
        Game.Wait(0.4f);
        Assert.False(ui.levelComplete.activeSelf);
        Game.Wait(0.2f);
        var done = ui.levelComplete.GetComponent<LevelCompleteUI>();
        Assert.True(done.gameObject.activeSelf);
        Assert.Equal(new[] { "100", "50", "150" }, new[] { done.levelBonus_lbl.text, done.starCollectBonus_lbl.text, done.totalBonus_lbl.text });
        Assert.Equal(190, Constants_.GetTotalScore());
        Assert.Equal(2, LevelSelection.GetTotalUnlockLevels());
        Assert.Equal(3, LevelSelection.GetTotalStarsInEachLevel(1));
        var sound = Game.Find<SoundController>();
        Assert.Same(sound.level_complete, sound.audio_1.clip);
    }

    /// <summary>
    /// Pause sets timeScale to 0, pauses audio and hides the main camera, and Resume undoes all
    /// three. Replay reloads GamePlay: two frames later the old UIManager is destroyed and a new
    /// one is found. That new one's Next leads to MainMenu after a frame.
    /// </summary>
    [Fact]
    public void PauseResumeReplayAndNext()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        ui.GamePause();
        Host.Frame();
        Assert.True(ui.pause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.False(ui.mainCam.activeSelf);
        var pause = ui.pause.GetComponent<BaseUI>();
        pause.Resume();
        Assert.False(ui.pause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(ui.mainCam.activeSelf);

        pause.Replay();
        Host.Frames(2);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.False(ui);
        Game.Find<UIManager>().levelComplete.GetComponent<LevelCompleteUI>().NextPressed();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Back on the crash popup destroys the popup after a frame and shows game over without its
    /// fader, with time stopped and the game-over clip playing.
    /// </summary>
    [Fact]
    public void GenericPopUpBackLeadsToGameOver()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        ui.crashPopUp.SetActive(true);
        Host.Frame();
        ui.crashPopUp.GetComponent<GenericPopUp_>().BackButtonCLicked();
        Host.Frame();
        Assert.False(ui.crashPopUp);
        Assert.True(ui.gameOver.activeSelf);
        Assert.False(ui.gameOver.GetComponent<GameOverUI>().screenFader.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        var sound = Game.Find<SoundController>();
        Assert.Same(sound.game_over, sound.audio_1.clip);
    }

    /// <summary>
    /// The crash makes the hero's body kinematic at once. Game over follows four seconds later: it
    /// is still hidden at 3.9 s (234 frames) and shown after 12 more frames.
    /// </summary>
    [Fact]
    public void HurdleCrashFreezesThePlayerAndEndsTheGameFourSecondsLater()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        Hero.gameObject.SendMessage("OnCollisionEnter", new Collision(Game.Named("Rock")));
        Assert.True(Hero.GetComponent<Rigidbody>().isKinematic);
        Game.Wait(3.9f);
        Assert.False(ui.gameOver.activeSelf);
        Game.Wait(0.2f);
        Assert.True(ui.gameOver.activeSelf);
    }

    /// <summary>
    /// Opening the inventory shows every slot with its TweenRotation running. Choosing the axe
    /// shows the first model, hides the second, shows the second control button and hides all
    /// slots.
    /// </summary>
    [Fact]
    public void InventoryTogglesAndSwitchesTools()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        Touch("OnTriggerEnter", "ToolType_Axe");
        Touch("OnTriggerEnter", "ToolType_Fire_Extinguisher");
        ui.InventoryBtnClicked();
        Assert.All(ui.InventoryObjects, slot => Assert.True(slot.activeSelf && slot.GetComponent<TweenRotation>().enabled));
        ui.Inventory_Axe_BtnClicked();
        Assert.True(Hero.modelObjectsList[0].activeSelf);
        Assert.False(Hero.modelObjectsList[1].activeSelf);
        Assert.True(ui.playerControlsBtn[1].activeSelf);
        Assert.All(ui.InventoryObjects, slot => Assert.False(slot.activeSelf));
    }

    /// <summary>
    /// The arrow's forward vector, its rotation times Vector3.forward, must match the normalized
    /// direction to its target within 0.01. After the task is destroyed and the final panel shown,
    /// the arrow turns to the panel's first child within two frames. When every target is removed,
    /// the arrow is hidden after one frame.
    /// </summary>
    [Fact]
    public void ArrowsFollowTheTargetsAndHideWhenDone()
    {
        Game.Start("GamePlay");
        var level = Game.Find<LevelManager>().currlevel;
        var arrow = Game.Find<PlayerController>().arrowPointer.transform;
        var task = Game.Named("TargetTask");
        Host.Frame();
        Game.Near((task.transform.position - arrow.position).normalized, arrow.rotation * Vector3.forward);

        Object.Destroy(task);
        level.FinalDestinationPanel.SetActive(true);
        Host.Frames(2);
        var end = level.FinalDestinationPanel.transform.GetChild(0);
        Game.Near((end.position - arrow.position).normalized, arrow.rotation * Vector3.forward);

        foreach (var target in level.targetToFollow.ToArray()) level.UpdateTarget(target.name);
        Host.Frame();
        Assert.False(level.ArrowPointer.activeSelf);
    }

    /// <summary>
    /// At 1/60 s a frame, 110 frames of staying (about 1.83 s) keep the area shown. Fifteen more
    /// (about 2.08 s in all) hide it and the arrow. The copied area is moved away so the arrow has
    /// a next target, and 125 frames on its child hide it too.
    /// </summary>
    [Fact]
    public void StayingTwoSecondsOnATargetTaskHidesItAndTheArrowTurnsToTheNext()
    {
        Game.Start("GamePlay");
        var arrow = Game.Find<PlayerController>().arrowPointer;
        var first = Game.Named("TargetTask").GetComponent<Collider>();
        var next = Object.Instantiate(Game.Named("TargetTaskArea"));
        next.transform.position = new Vector3(5, 0, 10);
        var task = next.transform.GetChild(0);
        void Stay(Collider area, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Hero.gameObject.SendMessage("OnTriggerStay", area);
                Host.Frame();
            }
        }
        Stay(first, 110);
        Assert.True(Game.Named("TargetTaskArea").activeSelf);
        Stay(first, 15);
        Assert.False(Game.Named("TargetTaskArea").activeSelf);
        Assert.False(arrow.activeSelf);
        Host.Frame();
        Game.Near((task.position - arrow.transform.position).normalized, arrow.transform.rotation * Vector3.forward);
        Stay(task.GetComponent<Collider>(), 125);
        Assert.False(next.activeSelf);
    }

    /// <summary>
    /// The same check runs for the hero and for another car. The car moves on a normal frame, stays
    /// put from entry until 1.9 s after exit, and has moved by 2.1 s after exit.
    /// </summary>
    [Fact]
    public void TrafficPausesWhilePlayerOrAnotherCarIsInItsTriggerAndResumesTwoSecondsAfter()
    {
        Game.Start("GamePlay");
        var car = Game.Named("TrafficCar").transform;
        var trigger = Game.Named("TrafficTrigger");
        foreach (var other in new[] { Hero.GetComponent<Collider>(), Game.Named("TrafficCar_2").GetComponent<Collider>() })
        {
            var before = car.position;
            Host.Frame();
            Assert.NotEqual(before, car.position);
            trigger.SendMessage("OnTriggerEnter", other);
            before = car.position;
            Game.Wait(1);
            trigger.SendMessage("OnTriggerExit", other);
            Game.Wait(1.9f);
            Assert.Equal(before, car.position);
            Game.Wait(0.2f);
            Assert.NotEqual(before, car.position);
        }
    }

    /// <summary>
    /// The body's material must come from CarColorList. The rotation tweens still run 0.1 s before
    /// DisableTime and are all off 0.1 s after it.
    /// </summary>
    [Fact]
    public void TrafficCarGetsARandomColourAndItsTweensStopAfterDisableTime()
    {
        Game.Start("GamePlay");
        var paint = Game.Named("TrafficCar").GetComponent<CarColorChange>();
        Assert.Contains(paint.bodyMesh.material, paint.CarColorList);
        Game.Wait(paint.DisableTime - 0.1f);
        Assert.All(paint.tweenRotaionList, t => Assert.True(t.enabled));
        Game.Wait(0.2f);
        Assert.All(paint.tweenRotaionList, t => Assert.False(t.enabled));
    }

    /// <summary>
    /// One 1 s frame is expected to turn the model by -0.2 degrees, which reads as 359.8. A Moved
    /// touch with a 50 px horizontal delta in a 0.1 s frame turns it 8 degrees more, to 351.8. The
    /// touches are then cleared so later frames see no drag.
    /// </summary>
    [Fact]
    public void MenuModelTurnsWithADragAndSpinsSlowlyOtherwise()
    {
        Game.Start("MainMenu");
        var model = Game.Find<CharacterRotation>().transform;
        Host.Frame(1);
        Assert.Equal(360 - 0.2f, model.localEulerAngles.y, 2);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(50, 0) } };
        Host.Frame(0.1f);
        Input.touches = new Touch[0];
        Assert.Equal(360 - 0.2f - 8, model.localEulerAngles.y, 2);
    }

    /// <summary>
    /// HideObjects hides the joystick. After FadeIn the fader is opaque within a second and fading
    /// in has ended. About a second later the fade out is done, level complete is shown and the
    /// fader is hidden.
    /// </summary>
    [Fact]
    public void AnimationEventsFadeAndShowLevelComplete()
    {
        Game.Start("GamePlay");
        var fader = Game.Find<ScreenFaderSB>();
        var ui = Game.Find<UIManager>();
        Hero.gameObject.SendMessage("HideObjects");
        Assert.False(Hero.myJoystick.gameObject.activeSelf);
        Hero.gameObject.SendMessage("FadeIn");
        Game.Wait(1);
        Assert.True(fader.FaderImage.color.a >= 1);
        Assert.False(fader.IsFadeIn);
        Game.Wait(1.1f);
        Assert.True(fader.IsFadeOut);
        Assert.True(ui.levelComplete.activeSelf);
        Assert.False(fader.gameObject.activeSelf);
    }

    /// <summary>
    /// State 1 slides the task panel to its tween's to position, and state 0 slides it back to
    /// from, each with the given text. InitPopUp fills the crash popup's three texts.
    /// </summary>
    [Fact]
    public void TaskPanelSlidesWithItsTextAndThePopUpShowsItsTexts()
    {
        Game.Start("GamePlay");
        var ui = Game.Find<UIManager>();
        ui.PopUpShow_TaskDesciptionPanel(1, "Find the key");
        Game.Wait(1);
        Assert.Equal(ui.taskDesPanel.to, ui.taskDesPanel.transform.localPosition);
        Assert.Equal("Find the key", ui.msgTaskDoing.text);
        ui.PopUpShow_TaskDesciptionPanel(0, "Done");
        Game.Wait(1);
        Assert.Equal(ui.taskDesPanel.from, ui.taskDesPanel.transform.localPosition);
        Assert.Equal("Done", ui.msgTaskDoing.text);

        var popUp = ui.crashPopUp.GetComponent<GenericPopUp_>();
        popUp.InitPopUp("Crashed", "Watch a video to go on?", "Watch");
        Assert.Equal(new[] { "Crashed", "Watch a video to go on?", "Watch" }, new[] { popUp.title.text, popUp.msg.text, popUp.btnText.text });
    }
}
