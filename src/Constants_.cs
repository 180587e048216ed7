using UnityEngine;
/// <summary>
/// PlayerPrefs helpers; sound and music are on when their key is 0, the default, so 1 means off.
/// </summary>
public static class Constants_  
{
	public static  bool isSoundOn()
	{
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

    public static int GetTotalCash()//this funciton is used to save total ingame cash 
    {
        int totalCash = PlayerPrefs.GetInt("TotalCash", 0);
        return totalCash;
    }

    /// <summary>
    /// Adds to the stored total rather than replacing it, so passing 50 to a total of 100 stores
    /// 150.
    /// </summary>
    public static void SetTotalCash(int newVal)
    {
        int totalCash = GetTotalCash();
        int newCash = totalCash + newVal;
        PlayerPrefs.SetInt("TotalCash", newCash);
    }

    public static void ConsumeTotalCash(int consumeCash)
    {
        int totalCash = GetTotalCash();
        int newCash = totalCash - consumeCash;
        // Clamped at zero, so spending 80 from 50 stores 0 and gives no error.
        newCash = (newCash < 0) ? 0 : newCash;
        PlayerPrefs.SetInt("TotalCash", newCash);
    }


    public static int GetTotalScore()//this funciton is used to save total score 
    {
        int totalCash = PlayerPrefs.GetInt("TotalScore", 0);
        return totalCash;
    }

    /// <summary>
    /// Also additive; each level completion adds its bonus to the running score.
    /// </summary>
    public static void SetTotalScore(int newVal)
    {
        int totalCash = GetTotalScore();
        int newCash = totalCash + newVal;
        PlayerPrefs.SetInt("TotalScore", newCash);
    }

    public static string GetVehicleControl()//this will be support fun to apply control
    {
        string val = PlayerPrefs.GetString("VehicleControl", "tilt");
        return val;
    }

    public static void SetVehicleControl(string newVal)
    {
        PlayerPrefs.SetString("VehicleControl", newVal);
    }




}
