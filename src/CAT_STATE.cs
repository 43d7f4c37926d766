/// <summary>
/// IDLE is the cat's awake state, the one a timed state falls back to.
/// </summary>
public enum CAT_STATE
{
    IDLE,
    SLEEP
}
