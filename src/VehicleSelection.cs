/*
 * Runs the vehicle showroom: arrow or direct browsing through vehicles, body recolouring, buying
 * vehicles and colours with cash, and spending energy to continue. Ownership lives in PlayerPrefs
 * as "Vehicle_i" and "Color_i", where 1 means owned and 0 or missing means locked. Counter selects
 * the shown vehicle and ColorCounter the colour last offered for sale. The buy buttons only record
 * on the purchase popup whether cash suffices and which kind of item is involved.
 * PurchaseActiveVehicle and PurchaseActiveColor then act on whatever index those counters hold.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{

    /// <summary>
    /// vehicleList, vehicleBodyList, StatsList and vehiclePriceList are all indexed by Counter, so
    /// each needs an entry for every vehicle.
    /// </summary>
    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;

    public Color[] vehicleColorList;


    [HideInInspector]
    public int Counter, ColorCounter;
    SoundController soundController;

    public GameObject loadingPanel;
    public GameObject vehicleSelection_UI;


    public GameObject MsgPopUp;
    public GameObject carsPanel;
    public GameObject mainCam;

    public Text EnergyMsg;
    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;
    public GameObject[] ColorList;

    public GameObject vehicle_CenterLock;
    public GameObject buyBtn;
    public GameObject continueBtn;

    public Text vehicleBuy_txt;

    /// <summary>
    /// Prices are indexed by vehicle or colour index. For example, vehicle 2 costs 7000 and colour
    /// 0 costs 1000.
    /// </summary>
    int[] vehiclePriceList = { 5000, 6000, 7000, 8000, 10000 };
    int[] colorPriceList = { 1000, 1500, 2000, 2500, 3000, 3500};

    public GameObject[] StatsList;

    public GameObject purchasingPopUp;



    void OnEnable()
    {              
        if (AdsManager.Instance)
        {
            AdsManager.Instance.HideBanner();
        }
    }

    // Use this for initialization
    void Awake()
    {
        // ShowVehicle runs here before Start seeds the lock keys. On a first launch vehicle 0 is
        // briefly drawn as locked, because GetInt returns 0, until Start runs CenterLock again.
        ShowVehicle();
        soundController = FindObjectOfType<SoundController>();
    }

    void Start() {

        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
    }


    //show desired vehicle 
    void ShowVehicle()
    {
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }

        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }

    //initilize vehicle locks
    void InitVehicleLock()
    {
        // Seeds only when "Vehicle_0" is missing. Vehicle 0 becomes owned and the rest locked,
        // with the count taken from vehicle_LowerLockList.
        if (!PlayerPrefs.HasKey("Vehicle_0"))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
                }
            }
        }
    }

    void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            // A missing key reads as 0, so the lock overlay shows.
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
            {
                vehicle_LowerLockList[i].SetActive(true);
            }
            else
            {
                vehicle_LowerLockList[i].SetActive(false);
            }
        }
    }

    public void PurchaseActiveVehicle()
    {
        // Marks the vehicle owned and deducts its price. The cash check happens earlier, in
        // vehicleBuyBtnClicked, and its outcome is only stored on the popup.
        PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        Constants_.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        VehicleLowerLocksEnable();
    }

    public void PurchaseActiveColor()
    {
        // Colour keys are never seeded, so each colour reads as locked (0) until it is bought
        // here.
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants_.ConsumeTotalCash(colorPriceList[ColorCounter]);      
        ColorEnable();
    }

    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // A locked colour shows its buy button and disables its swatch. An owned one does the
            // reverse.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    void CenterLock()
    {
        // A locked vehicle shows the centre lock and the buy button and disables continue. The
        // price text is updated either way.
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }
        vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

    void StatsShow() {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        // Only the shown vehicle's stats panel stays active.
        StatsList[Counter].SetActive(true);
    }



    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;
        // isPurchase records whether cash covers the price. PurchasingType false marks a colour
        // purchase, and vehicleBuyBtnClicked sets it true for a vehicle.
        if (Constants_.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
            print("buy success");
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
            print("not buy");
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
    }

    public void vehicleBuyBtnClicked() {

        if (Constants_.GetTotalCash() >= vehiclePriceList[Counter])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;

    }

    public void ArrowBtnClicked(string arrowName)
    {
        // Wraps around at both ends. With 5 vehicles, Left from 0 sets 5 and then 4, and Right
        // from 4 sets -1 and then 0.
        if (arrowName.Equals("Left"))
        {
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter--;

            ShowVehicle();
        }
        else
        {
            if (Counter == vehicleList.Length - 1)
            {
                Counter = -1;
            }
            Counter++;

            ShowVehicle();
        }

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void ColorClicked(int index)
    {
        // Recolours the shown vehicle's body with the swatch colour at the same index.
        // Renderer.material gives that renderer its own material instance.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material.color = vehicleColorList[index];
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        SetSelectedVehicleColor(index);
        // Colour index 5 selects sticker set 1. Every other colour selects set 0.
        if (index == 5)
        {
            vehicleList[Counter].GetComponent<Stickers>().StickersTexturesChange(1);
        }
        else {
            vehicleList[Counter].GetComponent<Stickers>().StickersTexturesChange(0);
        }

    }

    public void DirectVehicleShow(int index)
    {
        // Jumps straight to a vehicle. ShowVehicle also saves it as the selected one.
        Counter = index;
        ShowVehicle();

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void ContinueBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // Without unlimited energy, continuing needs more than 0 energy and spends 1. For example,
        // 1.0 becomes 0, and the next attempt is refused. With UnlimitedEnergy set to 1 nothing is
        // spent, but more than 10 energy is required.
        int minEnergy = 0;
        if (PlayerPrefs.GetInt("UnlimitedEnergy") == 1)
        {
            minEnergy = 10;
        }

        if (PlayerPrefs.GetFloat("Energy") > minEnergy)
        {
            if (PlayerPrefs.GetInt("UnlimitedEnergy") != 1) {
                PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") - 1);
            }
            loadingPanel.SetActive(true);
            vehicleSelection_UI.SetActive(false);
        }
        else
        {
            // Too little energy hides the car panel and shows the message. BackBtnPopUp reverses
            // both.
            carsPanel.SetActive(false);
            MsgPopUp.SetActive(true);
        }
    }

    public void BackBtnPopUp()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }  

    public void BackBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        vehicleSelection_UI.SetActive(false);
        // Re-enables the main camera and refreshes the menu's cash text after any purchases.
        mainCam.SetActive(true);

        GameObject.FindObjectOfType<UIController>().UpdateTotalCashUI();
    }

    

    public void UnlimitedEnergyClicked()
    {      
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }


    public void SetSelectedVehicle(int index)
    {
        // Saved on every ShowVehicle, even for a locked vehicle. The continue button being
        // disabled is what keeps a locked vehicle from being played.
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }

}
