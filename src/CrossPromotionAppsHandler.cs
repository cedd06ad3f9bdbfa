/*
 * Downloads a JSON list of promoted apps after a connectivity probe succeeds, turns it into
 * AppInfo entries and shows one of them in a popup on request. A single persistent instance drives
 * the flow. Initialize probes the network, loads the platform's JSON and builds mFinalAppsData.
 * GetPromotedApp then picks an entry from a shuffled bag of 1-based numbers. If that entry has no
 * feature graphic yet, a coroutine downloads it behind a loading screen before creating the popup,
 * and later picks reuse the cached sprite.
 */
using CJSON;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public class PlatformURL // For calling the platform specific json files
{
    [SerializeField]
    private PlatformType mPlatformType;
    [SerializeField]
    private string mURL;

    /// <summary>
    /// Returns the URL only for the configured platform and an empty string otherwise, so callers
    /// scan a list for the first non-empty result.
    /// </summary>
    public string URL(PlatformType pType)
    {
        if (pType == mPlatformType)
        {
            return mURL;
        }
        return string.Empty;
    }

    
}

[System.Serializable]
public class JsonObjectInfo // For reading Json File
{
    public string _sGameName;
    public string _sDescription;
    public string _sIconURL;
    public string _sGameURL;
}

[System.Serializable]
public class DownloadData // For Saving downloaded images as texture
{
    public DataType _DataType;
    public string _strURL;
}

[System.Serializable]
public class PromotedGamesOnServer // For Saving a list of json files
{
    public List<JsonObjectInfo> _lPromotedGamesList = new List<JsonObjectInfo>();
}

[System.Serializable]
public class AppInfo // For handling images
{
    public string _Name;
    public string _Description;
    public string _IconURL;
    public Sprite _Icon;
    public string _FeatureGraphicsURL;
    public Sprite _FeatureGraphics;
    public string _GameURL;
    public int _RewardPoints;

    public AppInfo()
    {

    }

    /// <summary>
    /// Copies every field, so the copy and the source share the same sprite references.
    /// </summary>
    public AppInfo(AppInfo pObj)
    {
        _Name = pObj._Name;
        _Description = pObj._Description;
        _Icon = pObj._Icon;
        _FeatureGraphics = pObj._FeatureGraphics;
        _IconURL = pObj._IconURL;
        _FeatureGraphicsURL = pObj._FeatureGraphicsURL;
        _GameURL = pObj._GameURL;
        _RewardPoints = pObj._RewardPoints;
    }
}

[System.Serializable]
public class PromotedApps
{
    public List<AppInfo> mAppsList = new List<AppInfo>();

    public PromotedApps()
    {

    }

    /// <summary>
    /// Gives each entry its own AppInfo copy, so edits to copied fields leave the source entries
    /// untouched.
    /// </summary>
    public PromotedApps(PromotedApps pFinalData)
    {
        for (int i = 0; i < pFinalData.mAppsList.Count; ++i)
        {
            AppInfo _Info = new AppInfo(pFinalData.mAppsList[i]);
            mAppsList.Add(_Info);
        }
    }
}
// This script has the json file of promotional games and shows a popup depending upon the number of games

public class CrossPromotionAppsHandler : MonoBehaviour
{

    private static CrossPromotionAppsHandler instance = null;
    private CrossPromotionCallBack mCallBack;
    private static float mPrevReqTime;

    public static CrossPromotionAppsHandler Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Keeps only the first instance, and any later one destroys its whole GameObject.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    // Creating object of PromotedApps. This object is used in that script only
    [SerializeField]
    private PromotedApps mFinalAppsData = new PromotedApps();

    // Game object used for instantiate for showing the game promotional popup. contains AppPromotionScreen script
    [SerializeField]
    private GameObject mPopUpScreen;


    [SerializeField]
    private string jsonFileURL = string.Empty;


    [SerializeField]
    private eFileDownloadingState FileDownloadingState;


    [SerializeField]
    private List<PlatformURL> mPlatformURLS;

    private PlatformType mCurrentPlatform;

    [SerializeField]
    private bool _IsDebugMode;

    //creating object for cjson that contain the file data
    private JSONObject mDownLoadedJsonFile;
    //creating object for cjson that contain an array of struct data
    private JSONObject mArrDownLoadedJsonFile;

    /// <summary>
    /// Set once a connectivity probe succeeds and never cleared, so later Initialize calls do not
    /// load again.
    /// </summary>
    private bool IsCrossPromotionInitialized = false;
    /// <summary>
    /// Set when no configured URL matches the platform, after which Initialize returns at once.
    /// </summary>
    private bool IsUrlInValid = false;

    /// <summary>
    /// Number of parsed entries. Zero makes GetPromotedApp call Initialize instead of picking an
    /// app.
    /// </summary>
    private int miPromotedGameCount;

    public void Initialize()
    {
        if (IsUrlInValid)
        {
            return;
        }
        if (!IsCrossPromotionInitialized)
        {
            StartCoroutine(HasInternetConnection());
        }
        else
        {
            if (_IsDebugMode)
                Debug.Log("Crosspromotion Already Initialised");
        }
    }

    /// <summary>
    /// Any error fetching the fixed probe page counts as offline and leaves the handler
    /// uninitialised, so a later call or resume can retry.
    /// </summary>
    IEnumerator HasInternetConnection()
    {
        bool hasConnection = true;
        WWW jsonFileLink = new WWW("http://google.com");
        yield return jsonFileLink;

        if (!string.IsNullOrEmpty(jsonFileLink.error))
        {
            hasConnection = false;
        }

        if(hasConnection)
        {
            IsCrossPromotionInitialized = true;
            StartCoroutine(LoadJsonDataFromServer());
        }
        else
        {
            if (_IsDebugMode)
                Debug.Log("No Internet Connection");
        }
    }

    IEnumerator LoadJsonDataFromServer()
    {
        // The platform is fixed here, so only an ANDROID entry in mPlatformURLS can supply the
        // URL.
        mCurrentPlatform = PlatformType.ANDROID;

        foreach (PlatformURL _url in mPlatformURLS)
        {
            // Overwritten on each pass, so after the loop it holds the first match, or an empty
            // string if none matched. An empty list keeps the serialized value.
            jsonFileURL = _url.URL(mCurrentPlatform);

            if (jsonFileURL != string.Empty)
            {
                break;
            }
        }

        if (jsonFileURL.Equals(string.Empty))
        {
            if (_IsDebugMode)
                Debug.Log("URL Not Available");

            IsUrlInValid = true;
            yield break;
        }
        else
        {
            if (_IsDebugMode)
                Debug.Log("URL Available");
        }

        // A failed download is only logged, and because the handler is already marked initialised,
        // Initialize will not retry.
        WWW jsonFileLink = new WWW(jsonFileURL);
        yield return jsonFileLink;

        if (string.IsNullOrEmpty(jsonFileLink.error))
        {
            if (_IsDebugMode)
                Debug.Log(jsonFileLink.text);

           string downloadedJsonFile = jsonFileLink.text;
           LoadAppDataFromFile(downloadedJsonFile);
        }
        else
        {
            if (_IsDebugMode)
                Debug.Log("Problem in Web Link");
        }
    }

    void LoadAppDataFromFile(string pDownloadedJsonFile)
    {

        try
        {
            // Each element of the top-level JSON value becomes one app entry.
            JSONObject jsonObject = new JSONObject(pDownloadedJsonFile);
            List<JSONObject> gottenObjects = jsonObject.list;

            if (_IsDebugMode)
                Debug.Log(gottenObjects);

            // Set before building, because UpdateFinalData loops over this count.
            miPromotedGameCount = gottenObjects.Count;

            UpdateFinalData(gottenObjects);
        }
        catch (System.Exception)
        {
            // Any failure, including one partway through UpdateFinalData, keeps the previous
            // mFinalAppsData. The count is reset to that list's size so picks stay in range.
            miPromotedGameCount = mFinalAppsData.mAppsList.Count;
            if (_IsDebugMode)
                Debug.LogError("exception raised while loading text file");
        }
    }

    void UpdateFinalData(List<JSONObject> pJsonList)
    {
        // Entries are built in a temporary list and swapped in only after every one succeeds.
        PromotedApps tFinalAppsData = new PromotedApps();
        for (int i = 0; i < miPromotedGameCount; ++i)
        {
            AppInfo TempAppInfo = new AppInfo();

            // The string values are read without their JSON quotes.
            TempAppInfo._Name = pJsonList[i].GetField("name").str;
            // The description holds the JSON package value.
            TempAppInfo._Description = pJsonList[i].GetField("package").str;
            TempAppInfo._GameURL = pJsonList[i].GetField("url").str;
            TempAppInfo._IconURL = pJsonList[i].GetField("icon").str;

            // The feature image is chosen by orientation at load time, and later rotation does not
            // reload it.
            if(IsLandscape())
            {
                TempAppInfo._FeatureGraphicsURL = pJsonList[i].GetField("large_landscape").str;
            }
            else
            {
                TempAppInfo._FeatureGraphicsURL = pJsonList[i].GetField("large_portrait").str;
            }

            tFinalAppsData.mAppsList.Add(TempAppInfo);
        }
        mFinalAppsData = tFinalAppsData;
        // Rebuilds the pick bag for the new entry count.
        SetRandomNumbers(miPromotedGameCount);
    }

    /// <summary>
    /// Handles one item per call, then starts a new coroutine for the next index, and shows the
    /// popup for pAppInfo after the last item. The connectivity probe repeats before each step.
    /// </summary>
    private IEnumerator DownloadData(AppInfo pAppInfo, List<DownloadData> pDownloadDatas, int pIndex)
    {
        bool hasConnection = true;
        WWW jsonFileLink = new WWW("http://google.com");
        yield return jsonFileLink;

        if (!string.IsNullOrEmpty(jsonFileLink.error))
        {
            hasConnection = false;
        }

        // When offline the loading screen is stopped, the callback fires and nothing more is shown.
        if (!hasConnection)
        {
            if (_IsDebugMode)
                Debug.Log("No Internet Connection");

            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen);
            
            if(mCallBack != null)
            {
                mCallBack();
            }
            yield break;
        }

        // Reached after the last item, or at once for an empty list, whether or not the downloads
        // succeeded.
        if (pIndex == pDownloadDatas.Count)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen);
            GameObject _tGameObj = (GameObject)Instantiate(mPopUpScreen);
            AppPromotionScreen tScreen = _tGameObj.GetComponent<AppPromotionScreen>();
            tScreen.SetAppInfo(pAppInfo, mCallBack);
            yield break;
        }
        else
        {
            // Loading the image replaces this texture's contents and size, so the sprite rect
            // below uses the loaded dimensions.
            Texture2D tTex = new Texture2D(1024, 1024, TextureFormat.RGB24, false);
            WWW imageLink = null;

            // If construction throws, imageLink stays null. Yielding null waits one frame, and the
            // null check below then skips the item.
            try
            {
                imageLink = new WWW(pDownloadDatas[pIndex]._strURL);
            }
            catch (System.Exception)
            {
                if (_IsDebugMode)
                    Debug.Log("Exception Raised while downloading file...");
            }

            yield return imageLink;

            if (imageLink != null && string.IsNullOrEmpty(imageLink.error))
            {
                imageLink.LoadImageIntoTexture(tTex);
                tTex.anisoLevel = 0;
                tTex.filterMode = FilterMode.Bilinear;

                Sprite _tSprite = Sprite.Create(tTex, new Rect(0f, 0f, tTex.width, tTex.height), new Vector2(0.5f, 0.5f));

                switch (pDownloadDatas[pIndex]._DataType)
                {
                    case DataType.ICON:
                        pAppInfo._Icon = _tSprite;
                        break;

                    case DataType.FEATURE_GRAPHICS:
                        pAppInfo._FeatureGraphics = _tSprite;
                        break;
                }
            }
            else
            {
                if (_IsDebugMode)
                    Debug.Log("Exception Raised while downloading file... ");
            }

            // A failed item still advances the index and leaves its sprite null, so a later
            // GetPromotedApp tries the download again.
            StartCoroutine(DownloadData(pAppInfo, pDownloadDatas, ++pIndex));
            yield break;
        }
    }

    /// <summary>
    /// On resume, retries Initialize if no probe has succeeded yet. PlayerPrefs are saved on both
    /// pause and resume.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!IsCrossPromotionInitialized)
        {
            if (pauseStatus == false)
            {
                Initialize();
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only width greater than height counts as landscape, so a 1080x1080 screen is portrait.
    /// </summary>
    bool IsLandscape()
    {
        float deviceAspectRatio = (float)Screen.width / (float)Screen.height;
        if (deviceAspectRatio > 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Converts pixels to inches through Screen.dpi. For example, 1080x1920 at 480 dpi gives 2.25
    /// by 4 inches, a diagonal of about 4.59.
    /// </summary>
    private float DeviceDiagonalSizeInInches()
    {
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        if (_IsDebugMode)
            Debug.Log("Getting device inches: " + diagonalInches);
        return diagonalInches;
    }

    /// <summary>
    /// With the time check on, a request within 45 seconds of the previous one fires the callback
    /// at once and shows nothing. The static timestamp updates before the readiness check, so a
    /// request made while loading also starts a new window.
    /// </summary>
    public void GetPromotedApp(bool pIsTimeCheckRequired = true, CrossPromotionCallBack pCallback = null)
    {
        if(pIsTimeCheckRequired == true && ((Time.realtimeSinceStartup - mPrevReqTime) < 45f))
        {
            if (pCallback != null)
                pCallback();

            return;
        }

        mPrevReqTime = Time.realtimeSinceStartup;


        // Not ready, so loading is started again and the caller is released at once without a
        // popup.
        if (!IsCrossPromotionInitialized || miPromotedGameCount == 0)
        {
            Initialize();
            if (pCallback != null)
                pCallback();
        }
        else
        {
            mCallBack = pCallback;
            // Drawn numbers are 1-based, hence the minus one.
            AppInfo tAppInfo = mFinalAppsData.mAppsList[GetRandomNumber()-1];

            // A null sprite means the image has not been downloaded yet or its last download
            // failed.
            if (tAppInfo._FeatureGraphics == null)
            {
                List<DownloadData> _tList = new List<DownloadData>();
                DownloadData _tData = new DownloadData();
                _tData._DataType = DataType.FEATURE_GRAPHICS;
                _tData._strURL = tAppInfo._FeatureGraphicsURL;
                _tList.Add(_tData);

                // DownloadData stops this loading screen both when offline and after the last
                // item.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StartLoadingScreen);
                StartCoroutine(DownloadData(tAppInfo, _tList, 0));
            }
            else
            {
                GameObject _tGameObj = (GameObject)Instantiate(mPopUpScreen);
                AppPromotionScreen tScreen = _tGameObj.GetComponent<AppPromotionScreen>();
                tScreen.SetAppInfo(tAppInfo, mCallBack);
            }
        }
    }

    [SerializeField]
    private List<int> RandomNumbers;

    /// <summary>
    /// Draws without replacement, so each app appears once before any repeats. For example, with
    /// three apps the first three picks are 1, 2 and 3 in some order. The bag refills right after
    /// its last draw.
    /// </summary>
    private int GetRandomNumber()
    {
        if (RandomNumbers.Count.Equals(0))
            SetRandomNumbers(miPromotedGameCount);

        int randomIndex = UnityEngine.Random.Range(0, RandomNumbers.Count);
        int value = RandomNumbers[randomIndex];
        RandomNumbers.RemoveAt(randomIndex);

        if (RandomNumbers.Count.Equals(0)) // resetting Array when count = 0
            SetRandomNumbers(miPromotedGameCount);

        return value;
    }

    /// <summary>
    /// Fills 1 to pArrayLength, then swaps each position i with (rnd + 1) % pArrayLength, where rnd
    /// comes from a random value scaled to 0..99. For n = 3, i = 0 and rnd = 1, positions 0 and 2
    /// swap, so [1,2,3] becomes [3,2,1]. A length of zero leaves the list empty.
    /// </summary>
    private void SetRandomNumbers(int pArrayLength = 10)
    {
        RandomNumbers.Clear();
        for (int i = 0; i < pArrayLength; ++i)
        {
            RandomNumbers.Add(i + 1);
        }

        for (int i = 0; i < pArrayLength; ++i)
        {
            int rnd = (int)(UnityEngine.Random.value * 100) % pArrayLength;
            int nextIndex = (rnd + 1) % pArrayLength;
            int temp = RandomNumbers[nextIndex]; // Swapping Values between two Indices
            RandomNumbers[nextIndex] = RandomNumbers[i];
            RandomNumbers[i] = temp;
        }
    }

    /// <summary>
    /// Saves PlayerPrefs on quit, as on pause.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
    }
}
