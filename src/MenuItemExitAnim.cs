/// <summary>
/// The item's move off the screen when its screen exits.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
