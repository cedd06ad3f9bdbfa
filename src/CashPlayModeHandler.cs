/*
 * Keeps one persistent object that records whether play is in normal or cash mode, holds the three
 * game-over buttons so they can be enabled or disabled together, and fills an array with the
 * numbers 1 to n in a scrambled order. SetReferenceOfGameOverBtn must run before mSetActive, which
 * uses the stored buttons and screen manager.
 */
using UnityEngine;

public class CashPlayModeHandler : MonoBehaviour
{
    private static CashPlayModeHandler _Instance;
    public CashPlayModeHandler.GamePlayMode _emGamePlayMode;
    private int mGameOverCount;
    private GUIItemButton mRePlay;
    private GUIItemButton mMenu;
    private GUIItemButton mGameCenter;
    private ScreenManager pSubScreenManager;
    public int[] RandomNumbers;

    /// <summary>
    /// On first access this creates a new object that is kept across scene loads; every later call
    /// returns that same component.
    /// </summary>
    public static CashPlayModeHandler Instance
    {
        get
        {
            if (CashPlayModeHandler._Instance == null)
            {
                GameObject gameObject = new GameObject();
                gameObject.name = "CashPlayModeHandler";
                Object.DontDestroyOnLoad(gameObject);
                gameObject.AddComponent<CashPlayModeHandler>();
                CashPlayModeHandler._Instance = gameObject.GetComponent<CashPlayModeHandler>();
                Object.DontDestroyOnLoad(CashPlayModeHandler._Instance.gameObject);
            }
            return CashPlayModeHandler._Instance;
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    public void PlayAsCashPlay(int p)
    {
    }

    public void CashPlayAtGameCancle()
    {
    }

    public void GameOverCountInNormalMode()
    {
        // The post-increment compares the old count with 0, so in normal mode a non-negative count
        // is bumped and then set back to 0 on the next line. Other modes leave the count
        // untouched.
        if (this._emGamePlayMode != CashPlayModeHandler.GamePlayMode.NormalMode || this.mGameOverCount++ < 0)
            return;
        this.mGameOverCount = 0;
    }

    public void SetReferenceOfGameOverBtn(GUIItemButton pRePlay, GUIItemButton pMenu, GUIItemButton pGameCentre, ScreenManager pSMRef)
    {
        this.mRePlay = pRePlay;
        this.mMenu = pMenu;
        this.mGameCenter = pGameCentre;
        this.pSubScreenManager = pSMRef;
        this.mRePlay.setDisabled(false);
        this.mMenu.setDisabled(false);
        this.mGameCenter.setDisabled(false);
    }

    /// <summary>
    /// Passing false disables all three buttons and also closes the sub screen manager; passing
    /// true only re-enables the buttons.
    /// </summary>
    public void mSetActive(bool pState)
    {
        this.mRePlay.setDisabled(!pState);
        this.mMenu.setDisabled(!pState);
        this.mGameCenter.setDisabled(!pState);
        if (pState)
            return;
        this.pSubScreenManager.closeScreenManager();
    }

    public void SetRandomNumbers(int pArrayLength = 10)
    {
        int i = 0;
        // The array is first filled with 1 to pArrayLength, and then each slot is swapped with a
        // randomly chosen index.
        this.RandomNumbers = new int[pArrayLength];
        while (i < this.RandomNumbers.Length)
        {
            this.RandomNumbers[i] = i + 1;
            ++i;
        }
        int slot = 0;
        while (slot < this.RandomNumbers.Length)
        {
            // Random.value lies in 0 to 1, so the product truncates to 0 to 100 before the modulo.
            // With length 10 and a value of 0.37, this gives 37 % 10 = 7 and nextIndex 8, so the
            // slot's value is swapped with index 8. A length of 0 leaves an empty array because
            // neither loop runs.
            int rnd = (int) (Random.value * 100.0) % pArrayLength;
            int nextIndex = (rnd + 1) % pArrayLength;
            int temp = this.RandomNumbers[nextIndex];
            this.RandomNumbers[nextIndex] = this.RandomNumbers[slot];
            this.RandomNumbers[slot] = temp;
            ++slot;
        }
    }

    public enum GamePlayMode
    {
        NormalMode,
        CashPlayMode,
    }
}
