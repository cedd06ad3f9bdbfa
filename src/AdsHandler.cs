/*
 * Rate-limits full-screen ad requests by real elapsed time, and every other request type is
 * allowed at once.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour {

    private float mfPrevAdsShownTime;

    public float _fAdsDisplayInterval;

    public bool IsAdsDisplayAllowed(eEXTERNAL_REQ_TYPE eExtRequestType)
    {
        if(eExtRequestType != eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads)
        {
            return true;
        }

        if ((Time.realtimeSinceStartup - mfPrevAdsShownTime) >= _fAdsDisplayInterval)
        {
			// After the first allowed show, the required gap is a fixed 30 seconds, whatever the
			// serialized value was.
			_fAdsDisplayInterval = 30f;
            mfPrevAdsShownTime = Time.realtimeSinceStartup;
            return true;
        }
        else
        {
            return false;
        }
    }
}
