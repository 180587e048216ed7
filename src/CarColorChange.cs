/*
 * Gives the car body a random material on start, then after DisableTime seconds disables every
 * listed rotation tween, which stops their motion.
 */
using UnityEngine;

public class CarColorChange : MonoBehaviour
{
    public Material[] CarColorList;

    public MeshRenderer bodyMesh;

    public TweenRotation[] tweenRotaionList;

    public float DisableTime;
    // Start is called before the first frame update
    void Start()
    {
        ApplyRandomCarColor();

        Invoke("FinishedPoint", DisableTime);

    }

    void ApplyRandomCarColor()
    {
        // Random.Range with int bounds excludes the upper one, so any material in the list can be
        // picked; an empty list throws here.
        bodyMesh.material = CarColorList[Random.Range(0, CarColorList.Length)];
    }

    public void FinishedPoint()
    {
        for(int i =0;i< tweenRotaionList.Length; i++)
        {
            tweenRotaionList[i].enabled = false;
        }
    }
}
