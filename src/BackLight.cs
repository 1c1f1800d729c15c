using UnityEngine;

public class BackLight : MonoBehaviour {
    public RCC_CarControllerV3 targetCar;
    SpriteRenderer sprender;
    public bool isRight;
    public Color currentColor;
    public float darkAlpha;

    /// <summary>
    /// The sprite starts fully transparent, and darkAlpha is overwritten only at night; in daytime
    /// it keeps the value set on the component.
    /// </summary>
    void Start() {
        if (targetCar==null) {
            // Falls back to the controller on the root object of the hierarchy.
            targetCar = transform.root.GetComponent<RCC_CarControllerV3>();
        }
        sprender = GetComponent<SpriteRenderer>();
        currentColor = sprender.color;
        currentColor.a = 0f;
        sprender.color = currentColor;
        if (!Main.Sington().GetUserData().isDayTime)
        {
            darkAlpha = Main.Sington().GetUserData().nightTimeBrakeAlpha;
        }
    }

    void Update() {
        // A missing car counts as controllable, so input alone drives the light; Jump lights both
        // sides regardless of steering.
        if ((targetCar==null||targetCar.canControl)&&UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Jump"))
        {
            ToggleLight(true);

        }
        else if ((targetCar==null || targetCar.canControl) && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            // While Vertical input is nonzero, the right light fades up only for positive
            // Horizontal and the left only for negative.
            if (isRight)
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") > 0)
                {
                    ToggleLight(true);
                }
                else
                {
                    ToggleLight(false);
                }
            }
            else
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") < 0)
                {
                    ToggleLight(true);
                }
                else
                {
                    ToggleLight(false);
                }
            }
        }
        else
        {
            ToggleLight(false);
        }
    }
    void ToggleLight(bool lightFlag)
    {
        // Reads the sprite colour back each frame, so the fade continues from whatever alpha the
        // sprite currently has.
        currentColor=sprender.color;
        if (lightFlag)
        {
            // At 60 fps, t is about 0.083, closing roughly 8% of the remaining gap per frame.
            currentColor.a = Mathf.Lerp(currentColor.a, 1, 5*Time.deltaTime);
        }
        else
        {
            currentColor.a = Mathf.Lerp(currentColor.a, darkAlpha, 5 * Time.deltaTime);
        }
        sprender.color = currentColor;
    }
}
