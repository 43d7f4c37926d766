using UnityEngine;

/// <summary>
/// The cat's data and its state; a state set for a duration falls back to IDLE once it is over.
/// </summary>
public class CatModel : MonoBehaviour
{
    public Cat Cat = new Cat();

    public CAT_STATE State { get; private set; } = CAT_STATE.IDLE;

    private float stateEnd;

    /// <summary>
    /// float.MaxValue keeps the state until another one is set.
    /// </summary>
    public void SetState(CAT_STATE state, float duration)
    {
        this.State = state;
        this.stateEnd = Time.time + duration;
    }

    void Update()
    {
        if (this.State != CAT_STATE.IDLE && Time.time >= this.stateEnd)
        {
            this.State = CAT_STATE.IDLE;
        }
    }
}
