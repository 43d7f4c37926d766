// The start: plays the engine's and the scene's part for the game's scripts, through the
// stand-in in stubs/, and prints what each of them produced.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

// The scene: a camera following the cat, the cat with its grab, a mouse and a bomb.
GameObject cameraObject = new GameObject("camera", typeof(Camera));
cameraObject.tag = "MainCamera";
cameraObject.transform.position = new Vector3(0, 5, -10);
CameraScript follow = cameraObject.AddComponent<CameraScript>();

GameObject cat = new GameObject("cat", typeof(Collider));
cat.tag = "Player";
Collider catCollider = cat.GetComponent<Collider>();
CatModel catModel = cat.AddComponent<CatModel>();
GameObject particles = new GameObject("grab particles", typeof(ParticleSystem));
particles.SetActive(false);
S_CatGrabBehavior grab = cat.AddComponent<S_CatGrabBehavior>();
grab.effectParticles = particles;
grab.OnMouseGrabbed.AddListener(() => Console.WriteLine("OnMouseGrabbed fired"));
follow.target = cat.transform;

GameObject mouse = new GameObject("mouse");
mouse.AddComponent<S_Mouse>();

GameObject bomb = new GameObject("bomb");
bomb.tag = "Bomb";
bomb.transform.position = new Vector3(4, 0, 0);
bomb.AddComponent<ExplosionOnTrigger>().explosionParticleEffect = new GameObject("explosion", typeof(AudioSource));
new GameObject("audio").AddComponent<AudioSingleton>().list.Add(new AudioToTag { tag = "Bomb", audio = new AudioClip { name = "boom" } });

StateGame state = new GameObject("state").AddComponent<StateGame>();
state.pointsLabelPrefab = new GameObject("points label", typeof(Text));
state.pointsParent = new GameObject("canvas").transform;

// The menu, wired as the inspector would: an object for each button, and two panels in front
// of the camera.
MenuBar menu = new GameObject("menu").AddComponent<MenuBar>();
menu.rabbitModel = catModel;
foreach (FieldInfo field in typeof(MenuBar).GetFields().Where(f => f.FieldType == typeof(GameObject)))
{
    field.SetValue(menu, new GameObject(field.Name));
}
menu.actionsSub = new GameObject("actions", typeof(RectTransform)).GetComponent<RectTransform>();
menu.itemsSub = new GameObject("items", typeof(RectTransform)).GetComponent<RectTransform>();
menu.actionsSub.position = menu.itemsSub.position = new Vector3(4, 1, 0);
menu.actionsSub.sizeDelta = menu.itemsSub.sizeDelta = new Vector2(3, 1);
menu.itemsContent = new GameObject("items content").transform;

ButtonLongPress button = new GameObject("button", typeof(Image)).AddComponent<ButtonLongPress>();
Image buttonImage = button.GetComponent<Image>();
button.onClick.AddListener(() => Console.WriteLine("onClick fired"));
button.onLongPress.AddListener(() => Console.WriteLine("onLongPress fired"));

ItemUI entry = new GameObject("entry", typeof(Image)).AddComponent<ItemUI>();
entry.imageIcon = new GameObject("icon", typeof(Image)).GetComponent<Image>();
entry.nbText = new GameObject("count", typeof(Text)).GetComponent<Text>();

// The cat walks to the bomb and the camera follows.
for (int frame = 0; frame < 8; frame++)
{
    cat.transform.position = cat.transform.position + new Vector3(0.5f, 0, 0);
    Engine.Step(0.02f);
}
Console.WriteLine($"cat at {cat.transform.position}, camera at {cameraObject.transform.position}, turned {cameraObject.transform.rotation}");

// The cat enters the bomb's trigger.
bomb.SendMessage("OnTriggerEnter", catCollider);
AudioSource sound = GameObject.Find("explosion(Clone)").GetComponent<AudioSource>();
Transform label = state.pointsParent.GetChild(0);
Console.WriteLine($"explosion plays {sound.clip.name}: {sound.isPlaying}, pitch {sound.pitch:F2}");
Console.WriteLine($"score {state.score}, label \"{label.GetComponent<Text>().text}\" at {label.position}");

// The mouse comes into the cat's reach, then the grab is pressed.
mouse.SendMessage("OnTriggerEnter", catCollider);
Console.WriteLine($"target {grab.currentTargetMouse?.gameObject.name}, particles shown {particles.activeSelf}");
InputAction grabAction = new InputAction();
grabAction.performed += grab.Grab;
Engine.Step(0.02f);
grabAction.Press();
Console.WriteLine($"mouse shown {mouse.activeSelf}, particles shown {particles.activeSelf}");

// The button is clicked once, then held.
button.OnPointerDown(new PointerEventData());
Engine.Step(0.2f);
button.OnPointerUp(new PointerEventData());
button.OnPointerDown(new PointerEventData());
Engine.Step(0.5f);
Console.WriteLine($"fill after 0.5 s held: {buttonImage.fillAmount:F2}");
Engine.Step(0.6f);
Console.WriteLine($"fill after the long press: {buttonImage.fillAmount:F2}");
button.OnPointerUp(new PointerEventData());

// The menu with the cat awake, asleep, woken and legendary, then on the candies and back.
void ShowMenu(string when)
{
    string buttons = string.Join(", ", typeof(MenuBar).GetFields().Where(f => f.FieldType == typeof(GameObject))
        .Select(f => (GameObject)f.GetValue(menu)).Where(b => b.activeSelf).Select(b => b.name));
    Console.WriteLine($"menu {when}: actions {menu.actionsSub.gameObject.activeSelf}, items {menu.itemsSub.gameObject.activeSelf}, buttons {buttons}");
}
menu.Back();
ShowMenu("awake");
menu.OnClickSleep();
Engine.Step(0.02f);
menu.Refresh();
ShowMenu($"cat {catModel.State}");
menu.OnClickAlarm();
Engine.Step(0.02f);
menu.Refresh();
ShowMenu($"cat {catModel.State}");
catModel.Cat.IsLegendary = true;
menu.Refresh();
ShowMenu("legendary");
menu.SelectCandy();
ShowMenu("on candies");
Vector3 onPanel = Camera.main.WorldToScreenPoint(menu.itemsSub.position);
Console.WriteLine($"ClickedOn panel {menu.ClickedOn(onPanel)}, outside {menu.ClickedOn(new Vector3(0, 0, 0))}");
menu.Back();
ShowMenu("back");

// The item entry is filled and refreshed.
Item candy = new Item { sprite = new Sprite { name = "candy" }, material2D = new Material { name = "glow" } };
entry.Init(menu, catModel, candy);
entry.Size = 3;
entry.Refresh();
Console.WriteLine($"item entry: {entry.imageIcon.sprite.name}, {entry.imageIcon.material.name}, \"{entry.nbText.text}\"");

// A colour read in hex and converted.
ZOColor color = new ZOColor("#336699");
Console.WriteLine($"{color.ToHex()}: HSV {color.h:F3} {color.s:F3} {color.v:F3}, HSL {color.H:F3} {color.S:F3} {color.L:F3}, Lab {color.CieL:F2} {color.Ciea:F2} {color.Cieb:F2}");
