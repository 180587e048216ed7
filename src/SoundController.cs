/*
 * Plays menu music, in-game music, jingles and effects for the whole game from one object that
 * survives scene loads. audio_1 carries music and one-shot effects. audio_2 plays tool sounds,
 * which StopToolsSound can cut off without touching the music. The music setting in Constants_
 * gates music and the level-complete and game-over clips, and the sound setting gates effects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundController : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scenes: the first instance to wake keeps itself, and any later copy,
	/// such as one in a reloaded scene, destroys itself.
	/// </summary>
	private static bool objCreated=false;
	public AudioClip menu_music_clip;
	public AudioClip ingame_music_clip;
	public AudioClip btn_sound_clip;
	public AudioClip level_complete;
	public AudioClip game_over;
    public AudioClip starsCollect;
    public AudioClip fireExtingusherCollect;
    public AudioClip AxeCollect;
    public AudioClip doorOpen;
    public AudioClip playerBurn;
    public AudioClip fire_Extingusher;
    public AudioClip axe;
    public AudioClip doorKey;
    public AudioSource audio_1;
    public AudioSource audio_2;


    void Awake ()
	{
		if (!objCreated) {
			DontDestroyOnLoad (this.gameObject);
			objCreated = true;
		} else {
			Destroy (this.gameObject);
		}
	}

	public void MenuMusicPlay(){
		// Assigning the clip and calling Play replaces whatever audio_1 was playing; PlayOneShot
		// effects on the same source play over it instead.
		if (Constants_.isMusicOn ()) {
			audio_1.clip = menu_music_clip;
			audio_1.Play ();
			print ("menu music");
		}
	}

	public void IngameMusicPlay(){
		if (Constants_.isMusicOn ()) {
			audio_1.clip = ingame_music_clip;
			audio_1.Play ();
		}

	}

	/// <summary>
	/// Turns menu music back on when the music setting is on, and silences audio_1 otherwise.
	/// </summary>
	public void StopMusicCheck(){
		if (Constants_.isMusicOn ()) {
			MenuMusicPlay ();
		} else {
			audio_1.Stop ();
		}

	}

	public void ButtonSoundPlay(){
		if (Constants_.isSoundOn ()) {
            audio_1.PlayOneShot(btn_sound_clip, 1);
		}

	}

    public void PlayerBurnSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(playerBurn, 1);
        }

    }

    public void StarsSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(starsCollect, 1);
        }

    }

    public void DoorOpenSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(doorOpen, 1);
        }

    }

    public void Fire_CollectSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(fireExtingusherCollect, 1);
        }
    }
    public void DoorKey_CollectSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(fireExtingusherCollect, 1);
        }
    }
    public void Axe_CollectSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_1.PlayOneShot(AxeCollect, 1);
        }
    }

    public void Fire_ExtingusherSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            // audio_2 holds one tool sound at a time, so starting another tool sound replaces the
            // previous one.
            audio_2.clip = fire_Extingusher;
            audio_2.Play();
        }
    }
    public void AxeSoundPlay()
    {
        if (Constants_.isSoundOn())
        {
           
            audio_2.clip = axe;
            audio_2.Play();

        }
    }
    public void DoorKeySoundPlay()
    {
        if (Constants_.isSoundOn())
        {
            audio_2.clip = doorKey;
            audio_2.Play();
        }
    }

    /// <summary>
    /// Not gated by the sound setting, so it stops audio_2 in every case.
    /// </summary>
    public void StopToolsSound()
    {
        audio_2.Stop();

    }

    public void LevelCompleteSound(){
		// Checks the music setting rather than the sound setting, because it replaces the music
		// clip on audio_1.
		if (Constants_.isMusicOn ()) {
			audio_1.clip = level_complete;
			audio_1.Play ();
		}

	}

	public void GameOverSound(){
		if (Constants_.isMusicOn ()) {
			audio_1.clip = game_over;
			audio_1.Play ();
		}

	}
}
