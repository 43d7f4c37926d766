/*
 * Holds one test class for each of several game scripts, each starting from the empty scene that
 * SceneTest sets up. Each test builds its objects by hand, sets the fields the inspector would,
 * and advances time with Engine.Step. Trigger callbacks are sent with SendMessage. The tests then
 * assert on what the scripts leave behind: singletons, counters, fill amounts, positions, spawned
 * objects, labels and score.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

public class AudioSingletonTests : SceneTest
{
    [Fact]
    public void FirstInstanceStaysAndGivesATagsFirstClip()
    {
        AudioSingleton first = new GameObject("audio").AddComponent<AudioSingleton>();
        AudioClip boom = new AudioClip();
        first.list.Add(new AudioToTag { tag = "Bomb", audio = boom });
        // A second clip under the same tag, so the lookup below must return the first one added.
        first.list.Add(new AudioToTag { tag = "Bomb", audio = new AudioClip() });

        // The second AudioSingleton writes its complaint to Console.Error; it is captured here and
        // the stream is restored before any assert runs, so a failing assert cannot leave it
        // redirected.
        TextWriter console = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        new GameObject("audio 2").AddComponent<AudioSingleton>();
        Console.SetError(console);

        Assert.Same(first, AudioSingleton.instance);
        Assert.Contains("already a AudioSingleton", errors.ToString());
        Assert.Same(boom, AudioSingleton.instance.GetAudioClip("Bomb"));
        // A tag with no entry gives null.
        Assert.Null(AudioSingleton.instance.GetAudioClip("Cat"));
    }
}

public class ButtonLongPressTests : SceneTest
{
    private readonly ButtonLongPress button;
    private readonly Image image;
    private int clicks;
    private int longPresses;

    /// <summary>
    /// A button with holdTime 2, set as the inspector would.
    /// </summary>
    public ButtonLongPressTests()
    {
        this.button = new GameObject("button", typeof(Image)).AddComponent<ButtonLongPress>();
        // holdTime is a private instance field, so it is set by reflection as the inspector would
        // set it.
        typeof(ButtonLongPress).GetField("holdTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.button, 2f);
        this.image = this.button.GetComponent<Image>();
        this.button.onClick.AddListener(() => this.clicks++);
        this.button.onLongPress.AddListener(() => this.longPresses++);
    }

    [Fact]
    public void HoldFiresLongPressAndLeavingCancelsIt()
    {
        this.button.OnPointerDown(new PointerEventData());
        Engine.Step(1f);
        // Halfway through the 2-second hold the fill is 1 / 2 = 0.5.
        Assert.Equal(0.5f, this.image.fillAmount, 0.001);
        // Now 1 + 1.5 = 2.5 seconds have passed, beyond holdTime, so the long press fires once and
        // the fill is back to 1.
        Engine.Step(1.5f);
        Assert.Equal(1, this.longPresses);
        Assert.Equal(1f, this.image.fillAmount);

        this.button.OnPointerDown(new PointerEventData());
        Engine.Step(1f);
        // Leaving after 1 second cancels the hold: the 2 further seconds bring no second long
        // press, and the fill resets.
        this.button.OnPointerExit(new PointerEventData());
        Engine.Step(2f);
        Assert.Equal(1, this.longPresses);
        Assert.Equal(1f, this.image.fillAmount);
    }

    [Fact]
    public void ReleaseBeforeTheLongPressClicksAndAfterItDoesNothing()
    {
        this.button.OnPointerDown(new PointerEventData());
        Engine.Step(1f);
        // Released at 1 second, before holdTime, this counts as a click; the extra 1.5 seconds
        // show no long press arrives later.
        this.button.OnPointerUp(new PointerEventData());
        Engine.Step(1.5f);
        Assert.Equal(1, this.clicks);
        Assert.Equal(0, this.longPresses);
        Assert.Equal(1f, this.image.fillAmount);

        this.button.OnPointerDown(new PointerEventData());
        Engine.Step(2f);
        // After a full 2-second hold the long press has already fired, so this release adds no
        // click.
        this.button.OnPointerUp(new PointerEventData());
        Assert.Equal(1, this.clicks);
        Assert.Equal(1, this.longPresses);
    }
}

public class CameraScriptTests : SceneTest
{
    [Fact]
    public void FollowsTargetBySmoothSpeedAndLooksAtIt()
    {
        Transform target = new GameObject("cat").transform;
        target.position = new Vector3(10, 0, 0);
        CameraScript camera = new GameObject("camera").AddComponent<CameraScript>();
        camera.target = target;

        // The camera starts at the origin; one step moves it only part of the way, by its
        // smoothing, to this expected point.
        Engine.Step(0.02f);

        AssertClose(new Vector3(1.25f, 0.625f, -1.25f), camera.transform.position);
        // Turning +Z by the camera's rotation gives its forward direction, which must match the
        // unit vector toward the target.
        Vector3 forward = camera.transform.rotation * new Vector3(0, 0, 1);
        Vector3 toTarget = target.position - camera.transform.position;
        float distance = Mathf.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
        AssertClose(toTarget * (1f / distance), forward);

        // With no target, a further step leaves the camera where it was.
        camera.target = null;
        Engine.Step(0.02f);
        AssertClose(new Vector3(1.25f, 0.625f, -1.25f), camera.transform.position);
    }
}

public class ExplosionOnTriggerTests : SceneTest
{
    [Fact]
    public void PlayerEntryExplodesPlaysTheTagsClipAndScores()
    {
        // The main camera is needed to place the points label at the bomb's screen position.
        Camera camera = MainCamera();
        StateGame state = new GameObject("state").AddComponent<StateGame>();
        state.pointsLabelPrefab = new GameObject("label", typeof(Text));
        state.pointsParent = new GameObject("canvas").transform;
        AudioClip boom = new AudioClip();
        new GameObject("audio").AddComponent<AudioSingleton>().list.Add(new AudioToTag { tag = "Bomb", audio = boom });

        GameObject bomb = new GameObject("bomb");
        bomb.tag = "Bomb";
        bomb.transform.position = new Vector3(1, 2, 0);
        ExplosionOnTrigger explosion = bomb.AddComponent<ExplosionOnTrigger>();
        explosion.explosionParticleEffect = new GameObject("effect", typeof(AudioSource));
        GameObject cat = new GameObject("cat", typeof(Collider));
        GameObject wall = new GameObject("wall", typeof(Collider));
        cat.tag = "Player";
        // One step lets the new components start before any trigger is sent.
        Engine.Step(0.02f);

        // The wall is not tagged Player, so it spawns no effect and adds no score.
        bomb.SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());
        Assert.Null(GameObject.Find("effect(Clone)"));
        Assert.Equal(0, state.score);

        bomb.SendMessage("OnTriggerEnter", cat.GetComponent<Collider>());
        // Instantiate names the copy after the prefab with "(Clone)" appended, which is how the
        // spawned effect is found.
        GameObject impact = GameObject.Find("effect(Clone)");
        AssertClose(bomb.transform.position, impact.transform.position);
        AudioSource source = impact.GetComponent<AudioSource>();
        Assert.Same(boom, source.clip);
        Assert.True(source.isPlaying);
        // The pitch is only checked to lie between 0.8 and 1.
        Assert.InRange(source.pitch, 0.8f, 1f);
        Assert.Equal(100, state.score);
        Transform label = state.pointsParent.GetChild(0);
        Assert.Equal("+100", label.GetComponent<Text>().text);
        // Casting to Vector2 drops the screen point's depth, so the label must sit at those screen
        // x and y with z 0.
        AssertClose((Vector2)camera.WorldToScreenPoint(bomb.transform.position), label.position);
    }
}

public class ItemUITests : SceneTest
{
    [Fact]
    public void InitShowsTheItemAndRefreshShowsSize()
    {
        ItemUI entry = new GameObject("entry", typeof(Image)).AddComponent<ItemUI>();
        entry.imageIcon = new GameObject("icon", typeof(Image)).GetComponent<Image>();
        entry.nbText = new GameObject("count", typeof(Text)).GetComponent<Text>();
        Material own = new Material();
        entry.imageIcon.material = own;
        Item item = new Item { sprite = new Sprite() };

        // With no material2D on the item, the icon keeps the material it already had.
        entry.Init(null, null, item);
        Assert.Same(item.sprite, entry.imageIcon.sprite);
        Assert.Same(own, entry.imageIcon.material);

        // Once the item has a material2D, Init puts it on the icon.
        item.material2D = new Material();
        entry.Init(null, null, item);
        Assert.Same(item.material2D, entry.imageIcon.material);

        entry.Size = 3;
        // Setting Size alone does not update the text; Refresh writes it.
        entry.Refresh();
        Assert.Equal("3", entry.nbText.text);
    }
}

public class CatGrabTests : SceneTest
{
    private readonly GameObject cat;
    private readonly GameObject particles;
    private readonly S_CatGrabBehavior grab;

    public CatGrabTests()
    {
        this.cat = new GameObject("cat", typeof(Collider));
        this.particles = new GameObject("particles", typeof(ParticleSystem));
        this.grab = this.cat.AddComponent<S_CatGrabBehavior>();
        this.grab.effectParticles = this.particles;
        this.particles.SetActive(false);
        // One step lets the grab behaviour start before any mouse arrives.
        Engine.Step(0.02f);
    }

    private S_Mouse Enter()
    {
        S_Mouse mouse = new GameObject("mouse").AddComponent<S_Mouse>();
        // The message goes to the mouse's object and carries the cat's collider; the grab target
        // on the cat changes as a result, as the asserts show.
        mouse.gameObject.SendMessage("OnTriggerEnter", this.cat.GetComponent<Collider>());
        return mouse;
    }

    [Fact]
    public void MouseInReachIsGrabbedOnThePressFrameOnly()
    {
        int grabbed = 0;
        this.grab.OnMouseGrabbed.AddListener(() => grabbed++);
        S_Mouse mouse = this.Enter();
        Assert.Same(mouse, this.grab.currentTargetMouse);
        Assert.True(this.particles.activeSelf);

        InputAction action = new InputAction();
        action.Press();
        // Press records frame N, and the step moves the clock to N + 1, so when Grab is called
        // here the press no longer counts as this frame and nothing is grabbed.
        Engine.Step(0.02f);
        this.grab.Grab(new InputAction.CallbackContext(action));
        Assert.Equal(0, grabbed);
        Assert.True(mouse.gameObject.activeSelf);

        // Once Grab is subscribed, Press calls it in the same frame it records, so the grab goes
        // through: the event fires, the mouse is deactivated, the particles turn off and the
        // target is cleared.
        action.performed += this.grab.Grab;
        action.Press();
        Assert.Equal(1, grabbed);
        Assert.False(mouse.gameObject.activeSelf);
        Assert.False(this.particles.activeSelf);
        Assert.Null(this.grab.currentTargetMouse);
    }

    [Fact]
    public void OnlyTheTargetLeavingClearsIt()
    {
        S_Mouse older = this.Enter();
        // The newer mouse to enter becomes the target.
        S_Mouse newer = this.Enter();

        // The older mouse leaving neither clears the target nor hides the particles.
        older.gameObject.SendMessage("OnTriggerExit", this.cat.GetComponent<Collider>());
        Assert.Same(newer, this.grab.currentTargetMouse);
        Assert.True(this.particles.activeSelf);

        newer.gameObject.SendMessage("OnTriggerExit", this.cat.GetComponent<Collider>());
        Assert.Null(this.grab.currentTargetMouse);
        Assert.False(this.particles.activeSelf);
    }
}

public class CatModelTests : SceneTest
{
    [Fact]
    public void TimedStateEndsBackInIdle()
    {
        CatModel cat = new GameObject("cat").AddComponent<CatModel>();
        // Sleep is set to last 2 seconds: it still holds after 1 second and has ended in IDLE
        // after 2.5.
        cat.SetState(CAT_STATE.SLEEP, 2f);
        Engine.Step(1f);
        Assert.Equal(CAT_STATE.SLEEP, cat.State);
        Engine.Step(1.5f);
        Assert.Equal(CAT_STATE.IDLE, cat.State);
    }
}
