/*
 * Popup that shows one promoted app's feature image. SetAppInfo must run right after
 * instantiation, before Start reads the sprite. Escape, pausing the app or OnClose fire the stored
 * callback and destroy the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppPromotionScreen : MonoBehaviour
{
    [SerializeField]
    private Image mPopUpImage;

    private CrossPromotionCallBack mCallback;
    private AppInfo mAppInfo;

    // Use this for initialization
    void Start ()
    {
        mPopUpImage.sprite = mAppInfo._FeatureGraphics;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(Input.GetKeyUp(KeyCode.Escape))
        {
            OnClose();
        }
	}

    public void OnClose()
    {
        if (mCallback != null)
        {
            mCallback();
        }
        DestroyObject(this.gameObject);
    }
    
    public void OnPlayApp()
    {
        // Opens the app's link and leaves the popup open.
        Application.OpenURL(mAppInfo._GameURL);
    }

    public void SetAppInfo(AppInfo pAppInfo, CrossPromotionCallBack pCallback)
    {
        mAppInfo = pAppInfo;
        mCallback = pCallback;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        OnClose();
    }
}
