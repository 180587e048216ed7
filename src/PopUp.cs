/*
 * Simple popup that fills its three text fields from InitPopUp and destroys its own object when
 * the back button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{

    public Text title_txt;
    public Text msg_txt;
    public Text btn_txt;


    public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
    {
        title_txt.text = title;
        msg_txt.text = msg;
        btn_txt.text = btnText;
    }

    public void BackBtn()
    {
        Destroy(gameObject);
    }
}
