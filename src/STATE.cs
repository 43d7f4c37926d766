/// <summary>
/// What the menu bar shows: the action buttons, or the list of candies or of consumables.
/// </summary>
public enum STATE
{
    INVALID,
    ACTIONS,
    CANDY,
    CONSUMABLES
}
