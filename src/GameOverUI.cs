/*
 * Game-over popup that inherits BaseUI's buttons and hides the screen fader each time it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
public class GameOverUI : BaseUI {

    
    public GameObject   screenFader;


   
   

    // Use this for initialization
    void Awake()
    {
     

    }
	
	void OnEnable () 
    {
        screenFader.SetActive(false);
    }
}
