/*
 * Applies the stored customization of the car record named CarName to this vehicle: paint and
 * wheel textures, wheel models, and handling and top-speed values on the car controller. It
 * registers with the notification center under three names that match its refresh methods. The two
 * "Temp" versions update only the wheels or only the paint.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour
{


    public string CarName = "car1";
    public Material body;
    public Material wheel;
    public GameObject[] borads;
    public GameObject[] boradHolders;
    public Transform lan;
    public GameObject driver;
    public PartyBusWheelChanger[] wheelChangers;

    /// <summary>
    /// Editor helper that fills wheelChangers. The refresh methods loop over this array, so it has
    /// to be set.
    /// </summary>
    [ContextMenu("GetWheelChange")]
    public void GetWheelChange()
    {
        wheelChangers = gameObject.GetComponentsInChildren<PartyBusWheelChanger>();
    }

	// Use this for initialization
	void Awake ()
    {
        // Runs once at wake, before the observers are registered.
        FreashPartyBusSurface();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Wheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Color");
    }

    public void FreashPartyBusSurface()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture tex = null;
            if (body != null)
            {
                tex = Resources.Load("CarTex/" + data.nowpaint.resouce) as Texture;
                // The texture goes on the referenced Material itself, so every renderer that
                // shares that material changes with it.
                body.SetTexture("_MainTex", tex);
            }
            if (wheel != null)
            {
                tex = Resources.Load("CarTex/" + data.nowwheel.resouce) as Texture;
                wheel.SetTexture("_MainTex", tex);
            }
            for (int i = 0; i < wheelChangers.Length; i++)
            {
                wheelChangers[i].UpdateWheel(data.nowwheel);
            }
            if (GetComponent<RCC_CarControllerV3>() != null)
            {
                // The stats grow linearly with upgrade level. With maxHanding 30, currentLevel 2
                // and handingAdd 5, the steer angle becomes 40.
                GetComponent<RCC_CarControllerV3>().steerAngle = data.maxHanding +
                   data.currentLevel * data.handingAdd;
                GetComponent<RCC_CarControllerV3>().maxspeed = data.maxSpeed +
                    data.currentLevel * data.speedAdd;
            }
        }
    }

    /// <summary>
    /// Updates only the wheel texture and models. The controller stats stay as they are.
    /// </summary>
    public void FreashPartyBusSurface_Temp_Wheel()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            if (wheel != null)
            {
                Texture tex = Resources.Load("CarTex/" + data.nowwheel.resouce) as Texture;
                wheel.SetTexture("_MainTex", tex);
            }
            for (int i = 0; i < wheelChangers.Length; i++)
            {
                wheelChangers[i].UpdateWheel(data.nowwheel);
            }
        }
    }

    /// <summary>
    /// Updates only the body texture.
    /// </summary>
    public void FreashPartyBusSurface_Temp_Color()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            if (body != null)
            {
                Texture tex = Resources.Load("CarTex/" + data.nowpaint.resouce) as Texture;
                body.SetTexture("_MainTex", tex);
            }
        }
    }

    public void HideDrive()
    {
        if (driver)
        {
            driver.SetActive(false);
        }
    }
    public void ShowDrive()
    {
        if (driver)
        {
            driver.SetActive(true);
        }
    }
}
