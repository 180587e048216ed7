/*
 * Confirmation dialog for buying a vehicle or a color. Each time it is enabled, it rebuilds its
 * buttons and text from isPurchase. When true it shows a yes/no confirmation, and when false a
 * not-enough-gold warning with back and store buttons. Yes runs the purchase on VehicleSelection,
 * with PurchasingType choosing which one, then hides the popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour {

    /// <summary>
    /// Must be set before the object is activated, since OnEnable reads it.
    /// </summary>
    public bool isPurchase;
    /// <summary>
    /// True buys the active vehicle; false buys the active color.
    /// </summary>
    public bool PurchasingType;
    public Text msg;
    public Text title;
    public GameObject noBtn;
    public GameObject yesBtn;
    public GameObject backBtn;
    public GameObject storeBtn;
    public GameObject storePop;

    void OnEnable(){
        PopUpInit();
        print("isPurchasing "+isPurchase);
    }

    /// <summary>
    /// Assigning buttons and text message to pop up
    /// if its for buying or for store to purchase gold
    /// </summary>
    void PopUpInit()
    {
        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text = "Are You Sure ?";
            title.text = "Confirmation";
        }
        else
        {
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text = "Warning";
        }

    }

    public void NoBtnClicked(){
        BackBtnClicked();
    }

    
    public void YesBtnClicked()
    {
        if (PurchasingType)
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        }
        else
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
        }
        BackBtnClicked();
    }



    public void BackBtnClicked(){
        gameObject.SetActive (false);
	}

	public void StoreBtnClicked(){
        // The store opens on top, and this popup stays active underneath.
        storePop.SetActive(true);
	}

}
