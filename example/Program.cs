// The start: does the engine's part. It builds one scene from the game's classes, wired as the
// Inspector would wire them, runs frames on the engine stand-in and presses what a player presses,
// printing one line of what is visible after each step. It makes no purchase.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// Saved before the first Engine.Frame, so the value is already in PlayerPrefs when the scene's
// behaviours get Awake and Start on frame one.
PlayerPrefs.SetInt("Hints", 3);
PlayerController player = null;
Camera camera = null;
// Becomes true once Step has built the cellar, so the cellar is built only once and Show stops
// reading the hall's objects.
bool hall = false;

// Creates a fresh GameObject at (x, 0, z) and adds one T; Awake and Start come with the next
// Engine.Frame, so fields the caller sets after Add are in place by then.
T Add<T>(string name, float x = 0, float z = 0) where T : Component, new()
{
    GameObject go = new GameObject(name);
    go.transform.position = new Vector3(x, 0, z);
    return go.AddComponent<T>();
}

// The player, the camera and the inventory are in every scene.
void Common()
{
    player = Add<PlayerController>("Player");
    // A non-trigger sphere of radius 0.5: Triggers pairs it with the trigger zones of the floor
    // and the crate, and Raycast skips it because Look casts from inside it.
    player.gameObject.AddComponent<Collider>();
    player.gameObject.AddComponent<AudioSource>();
    // A separate object; Step puts it onto the player before each frame.
    camera = Add<Camera>("PlayerCamera");
    camera.gameObject.AddComponent<ScreenOverlay>();
    Add<Inventory>("Inventory");
}

ChangeLevel Door(string name, int toLevel, float z)
{
    ChangeLevel door = Add<ChangeLevel>(name, 0, z);
    door.gameObject.AddComponent<Collider>();
    door.gameObject.AddComponent<AudioSource>();
    door.TransferToLevel = toLevel;
    door.SoundIn = door.SoundOut = new AudioClip { name = "door", length = 1 };
    door.SpawnPoint = new GameObject(name + "Spawn").transform;
    // Four units to the side and one further along z than the door, so a door at z -3 spawns at
    // (4, 0, -2).
    door.SpawnPoint.position = new Vector3(4, 0, z + 1);
    return door;
}

Common();
Guider guider = Add<Guider>("Guider");
guider.HintsText = Add<Text>("HintsText");
guider.ReloadBar = Add<RectTransform>("ReloadBar");
guider.HintWindow = new GameObject("HintWindow").transform;
guider.ShowPos = new GameObject("HintShown").transform;
guider.HidePos = new GameObject("HintHidden").transform;
guider.HintTextField = Add<Text>("HintTextField");
guider.img = Add<Image>("HintIcon");

KeyObject lever = Add<KeyObject>("Lever", 3, 2);
lever.Hint = "Pull the lever twice";
lever.gameObject.AddComponent<Collider>();
lever.gameObject.AddComponent<Translate>();

FootSteps floor = Add<FootSteps>("WoodenFloor", 0, 3);
Collider zone = floor.gameObject.AddComponent<Collider>();
zone.isTrigger = true;
zone.radius = 3;
floor.Sounds = new[] { new AudioClip { name = "wood step", length = 0.3f }, new AudioClip { name = "creak", length = 0.3f } };

ForceObjectToMove crate = Add<ForceObjectToMove>("Crate", 0, 9);
Collider crateZone = crate.gameObject.AddComponent<Collider>();
crateZone.isTrigger = true;
// The overlap distance with the player is 3.5 + 0.5 = 4, so the zone reaches a player on the z
// axis from z 5 onward.
crateZone.radius = 3.5f;
crate.gameObject.AddComponent<AudioSource>();
crate.Sound = new AudioClip { name = "scrape", length = 0.5f };
crate.Dust = crate.gameObject.AddComponent<ParticleSystem>();
crate.initial = new GameObject("CrateFrom").transform;
crate.initial.position = crate.transform.position;
crate.traget = new GameObject("CrateTo").transform;
crate.traget.position = new Vector3(0, 0, 10);
crate.Speed = 1;
crate.RequiredDistance = 1;

Description painting = Add<Description>("Painting", -3, 2);
painting.gameObject.AddComponent<Collider>();
painting._Description = "A ship in a storm.";
painting._AudioSource = painting.gameObject.AddComponent<AudioSource>();
AutoTypeText typer = Add<AutoTypeText>("DescriptionText");
typer.TextField = typer.gameObject.AddComponent<Text>();

ChangeLevel door = Door("DoorToCellar", 1, -3);
Add<EventBasedFog>("FogEvent").Duration = 1;
Add<Light>("Lamp").gameObject.AddComponent<BlinkingLamp>();
Add<RotateUI>("HintArrow");

Ads ads = Add<Ads>("Ads");
ads.Initialize = true;
ads.Status = Add<Text>("AdsStatus");
ads.myGuider = guider;
ads.gameObject.AddComponent<AdsControll>().myAds = ads;

TypesOfControlling menu = Add<TypesOfControlling>("ControlMenu");
menu.InGameUI = new GameObject("InGameUI");
// The fields are assigned inside the array itself, so the loop gives all four control buttons an
// Image and a Button.
foreach (GameObject button in new[] { menu.Standard = new GameObject("Standard"), menu.Gyro = new GameObject("Gyro"),
    menu.OneTouch = new GameObject("OneTouch"), menu.WASD = new GameObject("WASD") }) {
    button.AddComponent<Image>();
    button.AddComponent<Button>();
}

Tutorial slides = Add<Tutorial>("Slides");
slides.TutorialObj = slides.gameObject;
slides.UIObj = new GameObject("GameUI");
slides.NextB = new GameObject("Next");
slides.FinishB = new GameObject("Finish");
slides.Slides = new GameObject("SlidePages").transform;
slides.Max = -2.5f;

InGameTutorial guide = Add<InGameTutorial>("InGameTutorial");
guide.Player = player.transform;
guide.Text3D = Add<TextMesh>("Text3D").transform;
guide.Projector = new GameObject("Projector").transform;
guide.initial = new GameObject("TextStart").transform;
guide.AC = guide.gameObject.AddComponent<Animator>();
guide.pointer = Add<Image>("Pointer");
foreach (Component target in new Component[] { lever, door })
    guide.Targets.Add(new InGameTutorial.Target { expectedObject = target.gameObject, target = target.transform,
        subTarget = target.transform, button = guider.transform, WhatToClick = "Tap " + target.name,
        WhatToClickForWASD = "Press E on " + target.name, TargetSize = 120, ID_OF_Pointer = 1 });

AnalysisOfPlayerBehaviour analysis = Add<AnalysisOfPlayerBehaviour>("Analysis");
analysis.mEvent = "RoomSolved";
analysis.Message = "Hall";
Add<IAP>("IAP").myGuider = guider;
CustomEventClicked vase = Add<CustomEventClicked>("Vase", 0, 5);
vase.gameObject.AddComponent<Collider>();

void Step(int frames)
{
    // Copied before the frame, so a ray cast from the camera starts where the player stands.
    for (int i = 0; i < frames; i++) {
        camera.transform.position = player.transform.position;
        Engine.Frame(0.1f);
        // The engine loaded the cellar: the host builds it, with a door back to the hall.
        if (SceneManager.GetActiveScene().buildIndex == 1 && !hall) {
            // Checked after the frame because Frame kills every object at its end when a scene
            // loads; the new player, camera and door get Awake on the next frame.
            hall = true;
            Common();
            Door("DoorToHall", 0, 6);
        }
    }
}

void Look(Component target, string message = null, object argument = null)
{
    camera.transform.LookAt(target.transform.position);
    // Casts along the camera's forward for up to 5 units and takes the nearest collider, which
    // need not be the target if another lies nearer on the line.
    if (message != null && Physics.Raycast(camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out RaycastHit hit, 5))
        hit.collider.gameObject.SendMessage(message, argument);
}

void Show(string step)
{
    ScreenOverlay overlay = camera.GetComponent<ScreenOverlay>();
    string line = $"== {step}: scene {SceneManager.GetActiveScene().buildIndex}, player at {player.transform.position}"
        + $"{(player.Can && player.enabled ? "" : " (no control)")}, fog {RenderSettings.fogDensity:0.00}, overlay {(overlay.enabled ? overlay.intensity : 0):0.00}";
    // The hall's objects were killed by the scene change, so after the cellar is built only the
    // player, fog and overlay are reported.
    if (!hall)
        line += $", menu {(menu.gameObject.activeSelf ? "open" : "closed")}, UI {(slides.UIObj.activeSelf ? "shown" : "hidden")}"
            + $", slide {slides.TargetPos.x}, 3D \"{guide.Text3D.GetComponent<TextMesh>().text.Replace("\n", " ")}\", step sound {player.GetComponent<AudioSource>().clip?.name}"
            + $", crate {crate.TravelledDistance:0.0}, hints {guider.HintsText.text} \"{(guider.HintWindow.gameObject.activeSelf ? guider.HintTextField.text : "")}\", text \"{typer.TextField.text}\"";
    Console.WriteLine(line);
}

Step(12);
Show("start");
menu.EnableUI("Standard");
Step(1);
Show("chose Standard");
slides.NextSlide(-1);
slides.NextSlide(-1);
Step(10);
Show("paged through the slides");
slides.FinishTutorial();
Step(1);
Show("finished the slides");
// With Speed 3 and 0.1 s frames, full Vertical moves the player 0.3 units a frame, so 22 frames
// cover 6.6 units if Can stays true.
Input.SetAxis("Vertical", 1);
Step(22);
Input.SetAxis("Vertical", 0);
Show("walked across the floor to the crate");
Step(15);
Show("pushed the crate");
Input.SetAxis("Vertical", -1);
Step(15);
Input.SetAxis("Vertical", 0);
Show("stepped back");
Look(lever);
Step(1);
guider.ShowHint();
Step(3);
Show("asked for a hint looking at the lever");
guider.GotHint();
Step(5);
Show("closed the hint");
Look(painting, "AcceptUsedItem", -1);
Step(20);
Show("looked at the painting");
Look(vase, "OnMouseDown");
// No frame runs between the click and this report, so only what the click changed at once shows.
Show("clicked the vase");
analysis.SendData();
Show("sent the analytics event");
Look(door, "AcceptUsedItem", 0);
Show("used the door");
while (!hall) Step(1);
// The cellar was built after the last frame, so this frame gives its objects Awake and Start.
Step(1);
Show("arrived in the cellar");
Step(30);
Show("faded in");
