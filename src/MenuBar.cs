/*
 * Runs a menu panel with an actions sub-panel and an items sub-panel, chosen by State. Every state
 * change goes through Refresh, which shows the matching sub-panel. For actions, Refresh also picks
 * the buttons from the rabbit model's sleep state and from whether its cat is legendary. ClickedOn
 * tells whether a screen point falls on the visible sub-panel, and the alarm and sleep handlers
 * switch the model's state.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MenuBar : MonoBehaviour
{
    const bool debug = false;

    /// <summary>
    /// Starts as INVALID, which Refresh treats like an item state and which ClickedOn never counts
    /// as a hit.
    /// </summary>
    public STATE State { get; private set; } = STATE.INVALID;

    public CatModel rabbitModel;

    [Header("Subs")]
    public RectTransform actionsSub;
    public RectTransform itemsSub;
    public Transform itemsContent;

    [Header("Rabbit Sub")]
    public GameObject foodButton;
    public GameObject candyButton;
    public GameObject consumablesButton;
    public GameObject alarmButton;
    public GameObject sellButton;
    public GameObject hutchButton;
    public GameObject sleepButton;

    public TextMeshProUGUI textNbCandy;
    public TextMeshProUGUI textNbCarrots;
    public TextMeshProUGUI textNbConsomables;
    public TextMeshProUGUI textNbAlarms;

    // Candies
    public Image candyIcon1;
    public Image candyIcon2;
    public Image candyIcon3;

    // Food
    public Image foodIcon;

    public ItemUI itemUIPrefab;

    /// <summary>
    /// Returns to the actions panel from either item state.
    /// </summary>
    public void Back()
    {
        this.State = STATE.ACTIONS;
        this.Refresh();
    }

    public void Refresh()
    {
        if (this.State == STATE.ACTIONS)
        {
            this.actionsSub.gameObject.SetActive(true);
            this.itemsSub.gameObject.SetActive(false);

            // Asleep, only the alarm shows; awake, food, candy and consumables show instead.
            if (this.rabbitModel.State == CAT_STATE.SLEEP)
            {
                this.candyButton.SetActive(false);
                this.consumablesButton.SetActive(false);
                this.foodButton.SetActive(false);
                this.candyButton.SetActive(false);
                this.alarmButton.SetActive(true);
            }
            else
            {
                this.alarmButton.SetActive(false);
                this.candyButton.SetActive(true);
                this.consumablesButton.SetActive(true);
                this.foodButton.SetActive(true);
            }

            // Exactly one of sell and hutch is shown: hutch for legendary cats, sell otherwise.
            if (this.rabbitModel.Cat.IsLegendary)
            {
                this.sellButton.SetActive(false);
                this.hutchButton.SetActive(true);
            }
            else
            {
                this.sellButton.SetActive(true);
                this.hutchButton.SetActive(false);
            }
        }
        else
        {
            // CANDY and CONSUMABLES share this one items panel.
            this.actionsSub.gameObject.SetActive(false);
            this.itemsSub.gameObject.SetActive(true);

            this.itemsContent.DestroyChildren();
        }
    }

    /// <summary>
    /// Each selection switches to the items panel at once through Refresh.
    /// </summary>
    public void SelectCandy()
    {
        this.State = STATE.CANDY;
        this.Refresh();
    }

    public void SelectConsumable()
    {
        this.State = STATE.CONSUMABLES;
        this.Refresh();
    }

    public void OnClickFood()
    {
    }

    public void OnClickFoodLongPress()
    {
    }

    public bool ClickedOn(Vector3 position)
    {
        // An inactive bar never claims a click, whatever its state.
        if (this.gameObject.activeInHierarchy == false) return false;

        if (this.State == STATE.ACTIONS)
        {
            Rect screenRect = this.actionsSub.GetScreenRect(Camera.main);

            return screenRect.Contains(position);
        }
        else if (this.State == STATE.CANDY || this.State == STATE.CONSUMABLES)
        {
            Rect screenRect = this.itemsSub.GetScreenRect(Camera.main);

            return screenRect.Contains(position);
        }

        return false;
    }

    public void OnClickSell()
    {
    }

    public void OnClickSellAll()
    {
    }

    public void OnClickInfos()
    {
    }

    public void OnClickMutation()
    {
    }

    public void OnClickAlarm()
    {
        // Waking passes 0 as the second argument, where sleeping passes float.MaxValue.
        this.rabbitModel.SetState(CAT_STATE.IDLE, 0f);
    }

    /// <summary>
    /// This only forwards to OnClickInfos.
    /// </summary>
    public void OnClicGenerateName()
    {
        this.OnClickInfos();
    }

    public void OnClickHutch()
    {
    }

    public void OnClickSleep()
    {
        this.rabbitModel.SetState(CAT_STATE.SLEEP, float.MaxValue);
    }
}
