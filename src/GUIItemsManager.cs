using UnityEngine;
using System.Collections.Generic;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}

public delegate void actionComplete();

/// <summary>
/// Base of every screen: runs the entry of its items, settles, and runs their exit when State is
/// set to Exiting. A tap on one of its buttons reaches OnSelectedEvent through its ScreenManager.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;
	public actionComplete onExitCompleteCallBack;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			meState = value;
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				PlayItemAnims<MenuItemExitAnim>("ExitAnimationsDone");
			}
		}
	}

	/// <summary>
	/// Starts the entry: each item's MenuItemEntryAnim moves it to its _EndPos, then the screen
	/// settles.
	/// </summary>
	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		PlayItemAnims<MenuItemEntryAnim>("EntryAnimationsDone");
	}

	void PlayItemAnims<T>(string doneMethod) where T : MenuItemAnim
	{
		// The screen settles or leaves when its longest item move ends, never inside the caller,
		// so a callback set right after State still runs.
		float fLongest = 0f;
		foreach (T anim in GetItems<T>(transform))
		{
			anim.Play();
			if (anim._fTime > fLongest)
				fLongest = anim._fTime;
		}
		Invoke(doneMethod, fLongest);
	}

	void EntryAnimationsDone()
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Entering)
			return;
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	void ExitAnimationsDone()
	{
		OnExitAnimationCompleted();
		if (onExitCompleteCallBack != null)
		{
			onExitCompleteCallBack();
		}
	}

	/// <summary>
	/// The active components of type T on the object and below it.
	/// </summary>
	public static List<T> GetItems<T>(Transform root)
	{
		List<T> items = new List<T>();
		if (!root.gameObject.activeInHierarchy)
			return items;
		T item = root.GetComponent<T>();
		if (item != null)
			items.Add(item);
		for (int i = 0; i < root.childCount; ++i)
			items.AddRange(GetItems<T>(root.GetChild(i)));
		return items;
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void OnBackButton()
	{
	}
}
