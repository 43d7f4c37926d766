/*
 * Builds a MenuBar linked to a CatModel, with each public GameObject and Transform field filled by
 * reflection, in front of a main camera. The tests then call the menu's own methods (Back,
 * SelectCandy, SelectConsumable, OnClickSleep, OnClickAlarm) and step the engine clock. They check
 * which panel is open, which action buttons Refresh shows for the cat's state, and which screen
 * points ClickedOn reports as inside the open panel.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuBarTests : SceneTest
{
    private readonly MenuBar menu;
    private readonly CatModel cat;

    /// <summary>
    /// Every button and panel of the menu gets an object of its own; the actions panel is 4 by 2
    /// units at the origin, in front of the camera.
    /// </summary>
    public MenuBarTests()
    {
        MainCamera();
        this.cat = new GameObject("cat").AddComponent<CatModel>();
        this.menu = new GameObject("menu").AddComponent<MenuBar>();
        // The tests drive the menu through this CatModel: its State and Cat.IsLegendary are what
        // they change before calling Refresh.
        this.menu.rabbitModel = this.cat;
        // GetFields gives only public fields, and fields of any other type are skipped, so
        // rabbitModel keeps the cat set above.
        foreach (FieldInfo field in typeof(MenuBar).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(this.menu, new GameObject(field.Name));
            }
            else if (field.FieldType == typeof(RectTransform) || field.FieldType == typeof(Transform))
            {
                // The object is created with a RectTransform so that fields typed RectTransform,
                // such as actionsSub and itemsSub, can hold its transform and take a sizeDelta
                // below.
                field.SetValue(this.menu, new GameObject(field.Name, typeof(RectTransform)).transform);
            }
        }
        this.menu.actionsSub.sizeDelta = new Vector2(4, 2);
        // The items panel gets the same size; the ClickedOn test later moves it 3 units up so the
        // two panels cover different screen points.
        this.menu.itemsSub.sizeDelta = new Vector2(4, 2);
    }

    [Fact]
    public void BackShowsTheActionsPanel()
    {
        this.menu.Back();

        Assert.Equal(STATE.ACTIONS, this.menu.State);
        Assert.True(this.menu.actionsSub.gameObject.activeSelf);
        Assert.False(this.menu.itemsSub.gameObject.activeSelf);
    }

    [Fact]
    public void SleepingCatShowsOnlyAlarmUntilTheAlarmWakesIt()
    {
        this.menu.Back();
        Assert.False(this.menu.alarmButton.activeSelf);
        Assert.True(this.menu.foodButton.activeSelf);

        this.menu.OnClickSleep();
        // The long step lets the sleep that OnClickSleep starts take hold before the state is
        // checked; the buttons are checked only after an explicit Refresh.
        Engine.Step(1000f);
        Assert.Equal(CAT_STATE.SLEEP, this.cat.State);
        this.menu.Refresh();
        Assert.True(this.menu.alarmButton.activeSelf);
        Assert.False(this.menu.foodButton.activeSelf);
        Assert.False(this.menu.candyButton.activeSelf);
        Assert.False(this.menu.consumablesButton.activeSelf);

        this.menu.OnClickAlarm();
        // A single short step is enough for the alarm to bring the cat back to IDLE.
        Engine.Step(0.02f);
        Assert.Equal(CAT_STATE.IDLE, this.cat.State);
        this.menu.Refresh();
        Assert.False(this.menu.alarmButton.activeSelf);
        Assert.True(this.menu.foodButton.activeSelf);
        Assert.True(this.menu.candyButton.activeSelf);
        Assert.True(this.menu.consumablesButton.activeSelf);
    }

    [Fact]
    public void SelectingItemsOpensTheItemsPanelEmptied()
    {
        // A stale child under itemsContent, so the child count of 0 below shows that SelectCandy
        // clears old entries.
        new GameObject("old entry").transform.SetParent(this.menu.itemsContent);

        this.menu.SelectCandy();
        Assert.Equal(STATE.CANDY, this.menu.State);
        Assert.False(this.menu.actionsSub.gameObject.activeSelf);
        Assert.True(this.menu.itemsSub.gameObject.activeSelf);
        Assert.Equal(0, this.menu.itemsContent.childCount);

        this.menu.SelectConsumable();
        Assert.Equal(STATE.CONSUMABLES, this.menu.State);
    }

    [Fact]
    public void LegendaryCatShowsHutchInPlaceOfSell()
    {
        this.menu.Back();
        Assert.True(this.menu.sellButton.activeSelf);
        Assert.False(this.menu.hutchButton.activeSelf);

        // Only the cat's data changes here, and the buttons show the change after Refresh.
        this.cat.Cat.IsLegendary = true;
        this.menu.Refresh();
        Assert.False(this.menu.sellButton.activeSelf);
        Assert.True(this.menu.hutchButton.activeSelf);
    }

    [Fact]
    public void ClickedOnIsTrueOnlyInsideTheOpenPanelOfAnActiveMenu()
    {
        // Before Back no panel is open, so even the point that hits the actions panel later
        // misses.
        Assert.False(this.menu.ClickedOn(new Vector3(960, 540)));

        this.menu.Back();
        Assert.True(this.menu.ClickedOn(new Vector3(960, 540)));
        // The point at x 100 lies to the side of the 4-unit-wide panel at the origin, so it
        // misses.
        Assert.False(this.menu.ClickedOn(new Vector3(100, 540)));

        this.menu.itemsSub.position = new Vector3(0, 3, 0);
        this.menu.SelectCandy();
        // With the items panel open, only its area counts: the centre, which hit the actions
        // panel, now misses, and the higher point that reaches the moved panel hits.
        Assert.False(this.menu.ClickedOn(new Vector3(960, 540)));
        Assert.True(this.menu.ClickedOn(new Vector3(960, 820)));

        // An inactive menu reports no hit at any point.
        this.menu.gameObject.SetActive(false);
        Assert.False(this.menu.ClickedOn(new Vector3(960, 540)));
    }
}
