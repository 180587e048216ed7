/*
 * Wraps PlayerPrefs so that the sound and music switches, the running cash and score totals and
 * the chosen vehicle control persist between sessions under fixed keys.
 */
using UnityEngine;
public static class Constants_  
{
	public static  bool isSoundOn()
	{
		// A stored 0, or no key at all, means sound is on; any other value turns it off. The music
		// check below follows the same rule.
		if (PlayerPrefs.GetInt("sound", 0) == 0) {
			return true;
		} else {
			return false;
		}
	}

	public static  bool isMusicOn()
	{
		if (PlayerPrefs.GetInt("music", 0) == 0) {
			return true;
		} else {
			return false;
		}
	}

	public static  void setMusic(int val)
	{
		PlayerPrefs.SetInt("music", val);
	}

	public static  void setSound(int val)
	{
		PlayerPrefs.SetInt("sound", val);
	}

    public static int GetTotalCash()//this function returns the total in-game cash
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    public static void SetTotalCash(int newVal)
    {
        // Adds to the stored total instead of replacing it: 100 stored with newVal 50 saves 150.
        PlayerPrefs.SetInt("TotalCash", GetTotalCash() + newVal);
    }

    public static void ConsumeTotalCash(int consumeCash)
    {
        int newCash = GetTotalCash() - consumeCash;
        // Clamps at zero: spending 80 with 50 stored saves 0, not -30.
        newCash = (newCash < 0) ? 0 : newCash;
        PlayerPrefs.SetInt("TotalCash", newCash);
    }


    public static int GetTotalScore()//this function returns the total score
    {
        return PlayerPrefs.GetInt("TotalScore", 0);
    }

    public static void SetTotalScore(int newVal)
    {
        PlayerPrefs.SetInt("TotalScore", GetTotalScore() + newVal);
    }

    public static string GetVehicleControl()//this will be support fun to apply control
    {
        // Returns "tilt" when no control has been saved yet.
        return PlayerPrefs.GetString("VehicleControl", "tilt");
    }

    public static void SetVehicleControl(string newVal)
    {
        PlayerPrefs.SetString("VehicleControl", newVal);
    }




}
