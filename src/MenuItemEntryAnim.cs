/// <summary>
/// The item's move onto the screen when its screen enters.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
