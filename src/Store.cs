/*
 * Store panel that slides in by restarting its position tween on Start. Its back button destroys
 * the panel in the MainMenu scene and only hides it elsewhere, while Back_BtnClicked always just
 * hides it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {
    public TweenPosition tweenPos;
	// Use this for initialization
	void Start () {
        tweenPos.enabled = true;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BackBtnClicked()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(gameObject);         
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public void Back_BtnClicked()
    {        
               gameObject.SetActive(false);       
    }
    public void CurrencyPack(string val)
    {

      
    }

}
