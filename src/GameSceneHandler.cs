/*
 * Holds process-wide static settings, flags and counters, plus a scene controller whose Awake
 * registers it as the shared instance. Awake also resets the menu-load counter, or schedules a
 * delayed increment of it, depending on the game mode. Finally it starts or shuts down the
 * external ads SDK. Because the static _AdsLoaded flag survives scene loads, initialize and
 * de-initialize requests are sent only when the flag changes state.
 */
using UnityEngine;


/// <summary>
/// Standalone Info Class.
/// </summary>
public static class FentaNorConstants
{
    public static string FENTANOR_GAME_ID = "YOUR_FENTANOR_GAME_ID";
    public static string FENTANOR_GAME_SECRET = "YOUR_FENTANOR_GAME_SECRET";
    public static Playphone.FentaNor.FentaNorEnvironment FENTANOR_ENVIRONMENT = Playphone.FentaNor.FentaNorEnvironment.Production;

    public static bool _GUILoad = false;
    public static bool _BallEnvReset = false;
    public static int _BallCount = 0;

    public static int _FentaNorMenuLoadCount = 0;

    public static bool _AdsLoaded = false;
    public static bool _OnLaunchLoaded = false;
}


/// <summary>
/// GameScene Controller.
/// </summary>
public class GameSceneHandler : MonoBehaviour
{
    public enum eGameStates
    {
        None, NormalMode, M_Sports_Mode
    }
    /// <summary>
    /// Read in Awake, so the serialized value chosen for the scene decides the branch; the default
    /// None resets the counter.
    /// </summary>
    public eGameStates _eGameStates = eGameStates.None;

    public static GameSceneHandler Instance;
    public bool _AdsEnable = false;

    void Awake()
    {
        Instance = this;

        //Reset FentaNor Custom Value
        if (_eGameStates != eGameStates.M_Sports_Mode)
        {
            FentaNorConstants._FentaNorMenuLoadCount = 0;
        }

        //Hide the Banner Ads
        else
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
            // Runs one second later, so each M_Sports_Mode scene load adds one to the counter.
            Invoke("UpdateValue", 1.0F);
        }

        //Banner Ads
        if (_AdsEnable)
        {
            // Skipped in build index 0, so the first scene never initializes ads.
            if ((FentaNorConstants._AdsLoaded == false) && (Application.loadedLevel != 0))
            {
                FentaNorConstants._AdsLoaded = true;
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
                Debug.Log("Unity Initialize");
            }
        }
        else
        {
            // Sends a de-init request only if an earlier scene had initialized the SDK.
            if (FentaNorConstants._AdsLoaded == true)
            {
                FentaNorConstants._AdsLoaded = false;
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.DInitExternalAdsSDK, string.Empty, null);
                Debug.Log("Unity DiInitialize");
            }
        }
    }

    void UpdateValue()
    {
        FentaNorConstants._FentaNorMenuLoadCount++;
    }
}
