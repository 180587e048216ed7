/*
 * Picks and activates the level object for the selected mission mode and level, sets the skybox
 * and light colour for that mode, and places the firefighter at the level's start. Level choice
 * happens in Awake, so currlevel is set before any Start runs and before the trigger handlers that
 * call UpdateTarget on it.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    

    public GameObject[] LevelList;


    public Level currlevel;

    int CarIndex;

    [HideInInspector]
    public Material[] skyList;

    public Color[] lightColorList;
    public Skybox mainCamSkybox;
    public Light directionalLight;
    public GameObject FireFighterModel_Obj;

    public GameObject mainCamera;

    UIManager ui_Manager;

    private void Awake()
    {
        CheckLevelToEnable();
        ChangeSkyBox();
    }
    void Start()
    {
        ui_Manager = FindObjectOfType<UIManager>();
        SetPlayerPosition();
    }

    void SetPlayerPosition()
    {
        // Only localPosition is copied, so the spawn point matches in world space only if both
        // objects share the same parent transform.
        FireFighterModel_Obj.transform.localPosition = currlevel.playerPos.transform.localPosition;
        // The agent is enabled after the move, so it starts at the spawn point rather than where
        // the model was placed in the scene.
        FireFighterModel_Obj.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
    }


    void ChangeSkyBox()
    {
        int missionMode = UIController.SelectedMissionMode;

        // Modes 1 to 3 use sky and light entry mode - 1, for example mode 2 uses entry 1; any
        // other mode leaves both unchanged.
        switch (missionMode)
        {
            case 1:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                break;

            case 2:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                break;
            case 3:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                break;
        }



    }

    void CheckLevelToEnable()
    {
        // Each mode owns ten slots: mode 2 with level 3 gives levelIndex 13 and element 12. Any
        // other mode leaves levelIndex at 0, and element -1 then throws.
        int levelIndex = 0;

        if (UIController.SelectedMissionMode == 1)
        {
            levelIndex = UIController.SelectedLevel;
        }
        else if(UIController.SelectedMissionMode == 2)
        {
            levelIndex = 10+ UIController.SelectedLevel;
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            levelIndex = 20 + UIController.SelectedLevel;
        }

        LevelList[levelIndex - 1].SetActive(true);
        currlevel = LevelList[levelIndex - 1].GetComponent<Level>();
    }



}
