// Plays one session: registers the three scenes, loads Splash and goes through the game's own
// objects, printing a line at each step. The game's own log goes to standard error.
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    static void Say(string line) => Console.WriteLine(line);

    static void Main(string[] args)
    {
        Scenes.Register();
        // Load builds Splash at once, but its scripts get Awake, OnEnable and Start only inside a
        // Host frame, so one Frame has to run before the music clip is read.
        Host.Load("Splash");
        Host.Frame();
        Say("Splash: " + Host.ActiveScene + ", music " + Object.FindObjectOfType<SoundController>().audio_1.clip.name + "; tap");
        Object.FindObjectOfType<SplashUI>().SceneChange();
        // Two frames are needed: Host finishes a pending load only at the end of a frame, and the
        // new scene's objects wake on the frame after that.
        Host.Frames(2);

        var menu = Object.FindObjectOfType<UIController>();
        Say("MainMenu: cash " + menu.totalCash.text + ", score " + menu.totalScore.text);
        // With the argument quit, YesPressed is expected to end the process; reaching the next
        // lines means it returned, and exit code 1 reports that.
        if (args.Length > 0 && args[0] == "quit")
        {
            Say("Quit: Yes");
            Object.FindObjectOfType<QuitUIController>().YesPressed();
            Say("Quit did not end the game");
            Environment.Exit(1);
        }
        menu.PressedMissionMode(1);
        var levels = Object.FindObjectOfType<LevelSelection>();
        Say("Mission mode " + UIController.SelectedMissionMode + ": " + Unlocked(levels) + " level(s) open");
        levels.LevelsClick(1);
        Say("Level " + UIController.SelectedLevel + ": " + levels.totalObjectivesList[0].GetComponent<Text>().text);
        levels.PlayBtnClicked();
        var loading = Object.FindObjectOfType<Loading_>();
        int frames = 0;
        // Counts frames until the loading screen shows Continue; there is no frame limit, so a
        // loader that never finishes hangs here.
        for (; !loading.continueBtn.activeSelf; frames++) Host.Frame();
        Say("Play: " + loading.levelNo.text + ", bar " + loading.ProgressBarSlider.fillAmount.ToString("0.00") + " after " + frames + " frames; Continue");
        loading.ContinueBtnClicked();
        while (Host.ActiveScene != "GamePlay") Host.Frame();
        // One more frame after the switch, so that GamePlay's objects have run Awake and Start
        // before they are read.
        Host.Frame();

        var manager = Object.FindObjectOfType<LevelManager>();
        var hero = Object.FindObjectOfType<FireFighterCharacter>();
        var ui = Object.FindObjectOfType<UIManager>();
        Say("GamePlay: " + manager.currlevel.name + " on, player at " + hero.transform.localPosition);
        hero.myJoystick.axisY.axisValue = 1;
        // Holds the stick forward for 30 frames, half a second at the default step of 1/60 s,
        // before reading the animator's Speed.
        Host.Frames(30);
        Say("Joystick forward: Speed " + hero.fireFighterAnimator.GetFloat("Speed"));
        hero.myJoystick.axisY.axisValue = 0;
        Host.Frame();

        var pickUp = manager.currlevel.targetToFollow[0];
        // Host runs no physics, so the trigger is delivered by calling OnTriggerEnter by name with
        // the pick-up's collider.
        hero.gameObject.SendMessage("OnTriggerEnter", pickUp.GetComponent<Collider>());
        Say("Picked up " + pickUp.name + ": model " + hero.modelObjectsList[1].activeSelf + ", slot " + ui.InventoryObjects[1].GetComponent<Button>().interactable);
        ui.FireExtingusherBtnClicked();
        var fire = Object.FindObjectOfType<FireParticleSystem>();
        int hits = 0;
        // fire turns false only once Host has flushed its Destroy, so every hit is followed by a
        // frame; at the end hits is the number of hits sent.
        for (; fire; hits++)
        {
            fire.gameObject.SendMessage("OnParticleCollision", hero.smokeParticles);
            Host.Frame();
        }
        ui.PressUpBtn();
        Say("Spray: fire out after " + hits + " water hits; final destination shown " + manager.currlevel.FinalDestinationPanel.activeSelf);

        var end = manager.currlevel.FinalDestinationPanel.transform.GetChild(0).gameObject;
        hero.gameObject.SendMessage("OnTriggerEnter", end.GetComponent<Collider>());
        while (!ui.levelComplete.activeSelf) Host.Frame();
        Host.Frame();
        var complete = ui.levelComplete.GetComponent<LevelCompleteUI>();
        Say("Level complete: level bonus " + complete.levelBonus_lbl.text + ", star bonus " + complete.starCollectBonus_lbl.text + ", total bonus " + complete.totalBonus_lbl.text);
        complete.Home();
        Host.Frames(2);

        // The menu is looked up again: loading a scene kills every root object that is not kept,
        // and the old reference now compares equal to null.
        menu = Object.FindObjectOfType<UIController>();
        Say("MainMenu: score " + menu.totalScore.text + ", levels unlocked in mode " + UIController.SelectedMissionMode + ": " + Unlocked(Object.FindObjectOfType<LevelSelection>()));
    }

    static int Unlocked(LevelSelection levels) => levels.levelList.Count(b => b.GetComponent<Button>().interactable);
}
