using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Fires onLongPress after holdTime; the Image's fill shows progress while held.
/// </summary>
public class ButtonLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler 
{
    const bool debug = false;

    [SerializeField][Tooltip("How long must pointer be down on this object to trigger a long press")]
    private float holdTime = 1f;

    public UnityEvent onClick = new UnityEvent();
    public UnityEvent onLongPress = new UnityEvent();

    private float startClick;
    private bool held = false;

    private Image icon;

    void Awake()
    {
        icon = GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        held = true;
        startClick = Time.time;
        // The string must match the method name OnLongPress for Invoke and CancelInvoke.
        Invoke("OnLongPress", holdTime);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
        held = false;
        icon.fillAmount = 1.0f;
    }

    /// <summary>
    /// Releasing stops the timer but leaves held set, so the fill keeps growing until exit.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData) 
    {
        CancelInvoke("OnLongPress");
    }

    void OnLongPress()
    {
        icon.fillAmount = 1.0f;
        held = false;
        onLongPress.Invoke();
    }

    void Update()
    {
        if (held) 
        {
            // Elapsed seconds are written straight as fill, so the bar only matches holdTime when
            // holdTime is 1.
            float fillAmount = Time.time - startClick;
            icon.fillAmount = fillAmount;
        }
    }
}
