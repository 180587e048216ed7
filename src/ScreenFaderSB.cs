using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen fade driven by flags that others set through SF_Instance, which is assigned in
/// Start.
/// </summary>
public class ScreenFaderSB : MonoBehaviour
{
    [HideInInspector]
    public bool IsFadeIn;
    [HideInInspector]
    public bool IsFadeOut;
    public Image FaderImage;
    public static ScreenFaderSB SF_Instance;

    float speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        SF_Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsFadeIn)
        {
            FadeIn();
        }
        if (IsFadeOut)
        {
            FadeOut();
        }
    }

    public void FadeIn()
    {
        // Each frame adds a fixed 0.01 plus the time-based step, so at 60 fps the fade takes about
        // 37 frames.
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + 0.01f + speed * Time.deltaTime);
        // Color does not clamp alpha, so the last step can pass 1; the flag clears once it reaches
        // full opacity.
        if (FaderImage.color.a >= 1)
        {
            IsFadeIn = false;
        }
    }

    public void FadeOut()
    {
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - 0.01f - speed * Time.deltaTime);
        if (FaderImage.color.a <= 0)
        {
            IsFadeOut = false;
        }
    }
}
