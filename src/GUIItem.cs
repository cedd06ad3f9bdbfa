using UnityEngine;

/// <summary>
/// An item of a screen; the screen's OnSelectedEvent tells items apart by their object's name.
/// </summary>
public class GUIItem : MonoBehaviour
{
}
