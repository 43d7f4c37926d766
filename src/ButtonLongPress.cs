/*
 * Tells a tap from a press-and-hold on a UI object that carries an Image. Pointer down schedules
 * OnLongPress after holdTime, and meanwhile Update fills the icon from 0 to 1. Releasing before
 * then fires onClick, leaving the object cancels without any event, and reaching the delay fires
 * onLongPress.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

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
        // This is scheduled by method name, so renaming OnLongPress silently stops the long press.
        Invoke("OnLongPress", holdTime);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
        held = false;
        icon.fillAmount = 1.0f;
    }

    /// <summary>
    /// Releasing before the long press has fired ends the hold and counts as a click.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData) 
    {
        CancelInvoke("OnLongPress");
        if (held)
        {
            held = false;
            icon.fillAmount = 1.0f;
            onClick.Invoke();
        }
    }

    void OnLongPress()
    {
        icon.fillAmount = 1.0f;
        // Clearing held here means the later pointer up fires no click.
        held = false;
        onLongPress.Invoke();
    }

    void Update()
    {
        if (held) 
        {
            // With holdTime 1, a hold of 0.25 s gives a fill of 0.25.
            icon.fillAmount = (Time.time - startClick) / holdTime;
        }
    }
}
