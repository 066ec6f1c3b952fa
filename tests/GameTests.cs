/*
 * Scripted play sessions check the game's components through assertions on saved PlayerPrefs
 * values, scene objects and console text. Each test builds only the objects a component looks up,
 * advances frames with Run, and reads the result. Engine, PlayerPrefs and Console.Out are static
 * and shared by every test, so parallel runs are turned off. Where a test calls Engine.Reset
 * partway through, it rebuilds the objects while the saved preferences carry over, which checks
 * that progress is restored.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the few objects a job needs and runs frames on the engine stand-in.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this constructor runs before each one. It
    /// clears the engine state and every saved preference, so no test sees another's progress.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Each frame passes a step of 0.1f to Engine.Frame, so the frame counts in the tests map to
    /// fixed time. For example, Run(30) advances through 30 steps of 0.1f.
    /// </summary>
    static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Captures everything the action writes to the console and returns it as one string. The
    /// finally block restores the previous writer even if the action throws, so later tests still
    /// write to the real console.
    /// </summary>
    static string Output(System.Action act)
    {
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        try { act(); } finally { System.Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Adds a second collider marked as a trigger with the given radius. Zone components such as
    /// FootSteps and ForceObjectToMove use it to detect the player.
    /// </summary>
    static void Trigger(Component owner, float radius)
    {
        Collider trigger = owner.gameObject.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.radius = radius;
    }

    /// <summary>
    /// The AudioSource is needed because the footstep test reads the clip the player is playing
    /// from it.
    /// </summary>
    static PlayerController Player()
    {
        PlayerController player = Add<PlayerController>("Player");
        player.gameObject.AddComponent<Collider>();
        player.gameObject.AddComponent<AudioSource>();
        return player;
    }

    /// <summary>
    /// Creates the PlayerCamera object along with every UI reference the Guider uses. The hint and
    /// donation tests depend on HintTextField, HintWindow and HintsText being present.
    /// </summary>
    static Guider Guider()
    {
        Add<Camera>("PlayerCamera");
        Guider guider = Add<Guider>("Guider");
        guider.HintsText = Add<Text>("HintsText");
        guider.ReloadBar = Add<RectTransform>("ReloadBar");
        guider.HintWindow = new GameObject("HintWindow").transform;
        guider.ShowPos = new GameObject("ShowPos").transform;
        guider.HidePos = new GameObject("HidePos").transform;
        guider.HintTextField = Add<Text>("HintTextField");
        guider.img = Add<Image>("HintIcon");
        return guider;
    }

    /// <summary>
    /// Places a key on the z axis in front of the origin. The Translate component lets a test
    /// register English and Russian versions of its hint.
    /// </summary>
    static KeyObject Key(string hint, float z)
    {
        KeyObject key = Add<KeyObject>("Key");
        key.Hint = hint;
        key.transform.position = new Vector3(0, 0, z);
        key.gameObject.AddComponent<Collider>();
        key.gameObject.AddComponent<Translate>();
        return key;
    }

    // A tutorial with two targets 10 m ahead of the player.
    static InGameTutorial Tutorial(PlayerController player)
    {
        // Expected objects sit at (0,0,2) and (3,0,2), while both targets sit at (0,0,10). A
        // player at the origin is therefore 10 m from the first target.
        Add<Camera>("PlayerCamera");
        InGameTutorial tutorial = Add<InGameTutorial>("InGameTutorial");
        tutorial.Player = player.transform;
        tutorial.Text3D = Add<TextMesh>("Text3D").transform;
        tutorial.Projector = new GameObject("Projector").transform;
        tutorial.initial = new GameObject("Initial").transform;
        tutorial.AC = tutorial.gameObject.AddComponent<Animator>();
        tutorial.pointer = Add<Image>("Pointer");
        for (int i = 0; i < 2; i++) {
            Collider expected = Add<Collider>("Expected" + i);
            expected.transform.position = new Vector3(i * 3, 0, 2);
            tutorial.Targets.Add(new InGameTutorial.Target {
                expectedObject = expected.gameObject, target = new GameObject("Target").transform,
                subTarget = new GameObject("Sub").transform, button = new GameObject("Button").transform,
                WhatToClick = "Tap", WhatToClickForWASD = "Press E", TargetSize = 100, ID_OF_Pointer = 2 });
            tutorial.Targets[i].target.position = new Vector3(0, 0, 10);
        }
        return tutorial;
    }

    /// <summary>
    /// Initialize is set to true, and RequiredTransiftion is the number of transitions the
    /// threshold test works against. It defaults to 4.
    /// </summary>
    static Ads Ads(int required = 4)
    {
        Ads ads = Add<Ads>("Ads");
        ads.Initialize = true;
        ads.RequiredTransiftion = required;
        return ads;
    }

    [Fact]
    public void BlinkingLampFlickersWithinZeroToEight()
    {
        Light lamp = Add<Light>("Lamp");
        lamp.gameObject.AddComponent<BlinkingLamp>();
        HashSet<float> seen = new HashSet<float>();
        // The intensity is checked on each of the 20 frames. Requiring more than 10 distinct
        // values shows that it changes from frame to frame rather than holding steady.
        for (int i = 0; i < 20; i++) {
            Run();
            Assert.InRange(lamp.intensity, 0f, 8f);
            seen.Add(lamp.intensity);
        }
        Assert.True(seen.Count > 10);
    }

    [Fact]
    public void AdsShowALoadedInterstitialOnlyFromTheThreshold()
    {
        // With one transition already saved and a threshold of 2, two frames are expected to reset
        // the saved count to 0 and leave Try false.
        PlayerPrefs.SetInt("Transitions", 1);
        Ads ads = Ads(required: 2);
        Run(2);
        Assert.Equal(0, PlayerPrefs.GetInt("Transitions"));
        Assert.False(ads.Try);

        Engine.Reset();
        // The count is overwritten explicitly here because saved preferences survive Engine.Reset.
        // Starting from 0 below the threshold, no interstitial is printed and the count rises to
        // 1.
        PlayerPrefs.SetInt("Transitions", 0);
        Ads below = Ads(required: 2);
        string output = Output(() => Run(2));
        Assert.DoesNotContain("Interstitial opened", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Transitions"));
    }

    [Fact]
    public void AdsAreRemovedForADonor()
    {
        PlayerPrefs.SetString("Donated", "true");
        Ads();
        Run();
        Assert.Null(GameObject.Find("Ads"));
    }

    [Fact]
    public void FinishedRewardedVideoGivesOneHint()
    {
        Ads ads = Ads();
        ads.myGuider = Guider();
        Run(2);
        // With a guider present, the reward goes to the guider's hint count. After the guider is
        // removed, the second reward is checked through the saved "Hints" value instead.
        ads.ShowRewardedVideo();
        Assert.Equal(1, ads.myGuider.myHints);

        ads.myGuider = null;
        ads.ShowRewardedVideo();
        Assert.Equal(2, PlayerPrefs.GetInt("Hints"));
    }

    [Fact]
    public void BannerIsShownAndHiddenAndAdsControllAllowsAds()
    {
        Ads ads = Ads();
        // AdsControll needs its myAds reference to set Allowed on the Ads it controls within the
        // two frames.
        ads.gameObject.AddComponent<AdsControll>().myAds = ads;
        Run(2);
        Assert.True(ads.Allowed);
        Assert.Contains("Banner opened", Output(ads.ShowBanner));
        Assert.Contains("Appodeal: banner hidden", Output(ads.HideBanner));
    }

    [Fact]
    public void AnalysisSendsTheEventWithMessageDone()
    {
        AnalysisOfPlayerBehaviour analysis = Add<AnalysisOfPlayerBehaviour>("Analysis");
        analysis.mEvent = "LevelPassed";
        analysis.Message = "Room 1";
        // The expected text is the event name followed by the Message as the key and "Done" as its
        // value.
        Assert.Contains("Analytics: LevelPassed {Room 1=Done}", Output(analysis.SendData));
    }

    [Fact]
    public void DoorFreezesThePlayerSavesAndLoadsTheNextLevel()
    {
        PlayerController player = Player();
        Inventory inventory = Add<Inventory>("Inventory");
        inventory.Opened = true;
        ScreenOverlay overlay = Add<ScreenOverlay>("PlayerCamera");
        ChangeLevel door = Add<ChangeLevel>("Door");
        door.TransferToLevel = 1;
        // Fog with Can set to false is part of the setup that the door scene needs.
        Add<EventBasedFog>("Fog").Can = false;
        Run();
        Assert.Equal(string.Empty, door.LevelName);

        // Item 3 opens the door. The player is frozen, the inventory is closed, the current build
        // index 0 is saved as the last level, and the door's object name is saved as "Visited".
        door.gameObject.SendMessage("AcceptUsedItem", 3);
        Assert.False(player.enabled);
        Assert.False(inventory.Opened);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayersLastLevel"));
        Assert.Equal("Visited", PlayerPrefs.GetString("Door"));
        // After 20 frames the player is still frozen, the overlay has faded in above 1.5, and
        // build index 1 is the active scene.
        Run(20);
        Assert.False(player.enabled);
        Assert.True(overlay.intensity > 1.5f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ArrivingPlayerStandsAtTheDoorBackWhileTheOverlayFadesOut()
    {
        // This simulates arriving from level 0 through a door named DoorBack. Only that door is
        // expected to move the player to its spawn point at (5,0,5) and take "<Missing name>" as
        // its LevelName. The other door keeps an empty name.
        PlayerPrefs.SetInt("PlayersLastLevel", 0);
        PlayerPrefs.SetString("DoorBack", "Visited");
        PlayerController player = Player();
        ScreenOverlay overlay = Add<ScreenOverlay>("PlayerCamera");
        ChangeLevel back = Add<ChangeLevel>("DoorBack");
        back.SpawnPoint = new GameObject("Spawn").transform;
        back.SpawnPoint.position = new Vector3(5, 0, 5);
        ChangeLevel other = Add<ChangeLevel>("OtherDoor");
        other.TransferToLevel = 2;
        Run();
        Assert.Equal(new Vector3(5, 0, 5), player.transform.position);
        Assert.True(overlay.enabled && overlay.intensity > 1.5f);
        Assert.Equal("<Missing name>", back.LevelName);
        Assert.Equal(string.Empty, other.LevelName);

        // Forty frames later the overlay has faded below 0.01 and has been disabled.
        Run(40);
        Assert.True(overlay.intensity < 0.01f);
        Assert.False(overlay.enabled);
    }

    [Fact]
    public void ClickIsLogged()
    {
        CustomEventClicked box = Add<CustomEventClicked>("Box");
        // The logged line starts with the clicked object's name.
        Assert.Contains("Box was Clicked", Output(() => box.gameObject.SendMessage("OnMouseDown")));
    }

    [Fact]
    public void LookingTypesTheDescriptionLetterByLetter()
    {
        AutoTypeText typer = Add<AutoTypeText>("DescriptionText");
        typer.TextField = typer.gameObject.AddComponent<Text>();
        Description picture = Add<Description>("Picture");
        picture._Description = "Old";
        picture._AudioSource = picture.gameObject.AddComponent<AudioSource>();
        picture.Sound = new AudioClip { length = 1 };
        Description blank = Add<Description>("Blank");
        blank._Description = string.Empty;
        blank._AudioSource = blank.gameObject.AddComponent<AudioSource>();
        blank.Sound = picture.Sound;
        Run();

        // Items other than -1 are ignored by Description, and an empty description plays no sound.
        // After five frames the text field is still empty.
        picture.AcceptUsedItem(2);
        blank.AcceptUsedItem(-1);
        Run(5);
        Assert.Equal("", typer.TextField.text);
        Assert.False(blank._AudioSource.isPlaying);

        // Looking at the picture starts its sound and shows the first letter at once. One letter
        // is added per frame after that: "Ol" after one frame, and "Old" once the three-letter
        // text is complete.
        picture.AcceptUsedItem(-1);
        Assert.True(picture._AudioSource.isPlaying);
        Assert.Equal("O", typer.TextField.text);
        Run();
        Assert.Equal("Ol", typer.TextField.text);
        Run(3);
        Assert.Equal("Old", typer.TextField.text);
    }

    [Fact]
    public void FogFreezesThePlayerForItsDurationThenClears()
    {
        // The density starts at 0.01. With a Duration of 1, five frames in the player is frozen
        // and the density is above 0.3. Thirty frames later control is back and the density is
        // below 0.05.
        RenderSettings.fogDensity = 0.01f;
        PlayerController player = Player();
        Add<EventBasedFog>("Fog").Duration = 1;
        Run(5);
        Assert.False(player.enabled);
        Assert.True(RenderSettings.fogDensity > 0.3f);

        Run(30);
        Assert.True(player.enabled);
        Assert.True(RenderSettings.fogDensity < 0.05f);
    }

    [Fact]
    public void PlayerWalksWithZoneStepsOnlyWhileInControl()
    {
        PlayerController player = Player();
        FootSteps floor = Add<FootSteps>("Floor");
        // The floor's trigger radius of 10 covers the whole walk. After 10 frames the player is
        // past z 2.5 and is playing the floor's clip.
        Trigger(floor, 10);
        floor.Sounds = new[] { new AudioClip { length = 0.2f } };
        Input.SetAxis("Vertical", 1);
        Run(10);
        Assert.True(player.transform.position.z > 2.5f);
        Assert.Same(floor.Sounds[0], player.GetComponent<AudioSource>().clip);

        Vector3 at = player.transform.position;
        // Clearing Can and disabling the component are each tested for three frames. The position
        // must not change under either of them.
        player.Can = false;
        Run(3);
        player.Can = true;
        player.enabled = false;
        Run(3);
        Assert.Equal(at, player.transform.position);
    }

    [Fact]
    public void CratePushedAllTheWayIsSavedAndRestored()
    {
        PlayerController player = Player();
        ForceObjectToMove crate = Add<ForceObjectToMove>("Crate");
        // The crate is pushed at Speed 1 inside a trigger of radius 5. Within 15 frames it covers
        // the RequiredDistance of 1 and ends exactly on the target at z 2.
        Trigger(crate, 5);
        crate.gameObject.AddComponent<AudioSource>();
        crate.Sound = new AudioClip { length = 0.3f };
        crate.initial = new GameObject("From").transform;
        crate.traget = new GameObject("To").transform;
        crate.traget.position = new Vector3(0, 0, 2);
        crate.Speed = 1;
        crate.RequiredDistance = 1;
        Run(15);
        Assert.Equal(1, crate.TravelledDistance);
        Assert.Equal(crate.traget.position, crate.transform.position);

        // Moving the player to z -20 takes it out of the trigger for one frame before the reset.
        // The new crate shares the same target transform and is expected to start on it, restored
        // from the saved state.
        player.transform.position = new Vector3(0, 0, -20);
        Run();
        Engine.Reset();
        ForceObjectToMove again = Add<ForceObjectToMove>("Crate");
        again.initial = new GameObject("From").transform;
        again.traget = crate.traget;
        again.RequiredDistance = 1;
        Run();
        Assert.Equal(crate.traget.position, again.transform.position);
    }

    [Fact]
    public void HintForTheFocusedKeyIsTranslatedAndCostsOneHint()
    {
        // With the language set to Rus and 2 hints saved, the key's hint is shown through its
        // Russian entry and one hint is spent.
        PlayerPrefs.SetString("Language", "Rus");
        PlayerPrefs.SetInt("Hints", 2);
        Guider guider = Guider();
        Translate translate = Key("Pull the lever", 2).GetComponent<Translate>();
        translate.English.Add("Pull the lever");
        translate.Russian.Add("Потяни рычаг");
        Run();
        guider.ShowHint();
        Assert.Equal("Потяни рычаг", guider.HintTextField.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Hints"));

        // A second request straight after the first shows nothing and charges nothing. The next
        // test sets Reload to 0 before it asks again.
        guider.HintTextField.text = "";
        guider.ShowHint();
        Assert.Equal("", guider.HintTextField.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Hints"));

        // GotHint followed by five frames is expected to deactivate the hint window.
        guider.GotHint();
        Run(5);
        Assert.False(guider.HintWindow.gameObject.activeSelf);
    }

    [Fact]
    public void HintWithNothingInViewIsRefundedAndNoHintsSaySo()
    {
        PlayerPrefs.SetInt("Hints", 1);
        Guider guider = Guider();
        Run();
        // With no key in view, the hint count stays at 1 and the player is told to look around.
        guider.ShowHint();
        Assert.Equal("I should look around better...", guider.HintTextField.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Hints"));

        PlayerPrefs.SetInt("Hints", 0);
        // Reload is set to 0 so that the request goes through and reaches the no-hints message.
        guider.Reload = 0;
        guider.ShowHint();
        Assert.StartsWith("You don't have hints", guider.HintTextField.text);
    }

    [Fact]
    public void HourlyNotificationCarriesAnUnfinishedHint()
    {
        Guider();
        // The first key is already done, so the hourly notification carries the next unfinished
        // hint, "Find the key".
        Key("Open the box", 5).EventIsDone = true;
        Key("Find the key", 6);
        Assert.Contains("\"Hint!\" \"Find the key\" in 3600 s, every 3600 s", Output(() => Run()));
    }

    [Fact]
    public void DonationSavesAndReloads999Hints()
    {
        IAP iap = Add<IAP>("IAP");
        iap.myGuider = Guider();
        Run();
        // The donation flag is saved as "true" and the guider's count is set to 999.
        iap.Donated();
        Assert.Equal("true", PlayerPrefs.GetString("Donated"));
        Assert.Equal(999, iap.myGuider.myHints);
        Run();
        Assert.Equal("99", iap.myGuider.HintsText.text);
    }

    [Fact]
    public void InGameTutorialGuidesSavesStepsAndEnds()
    {
        PlayerPrefs.SetString("Type of controlling is ", "WASD");
        PlayerController player = Player();
        InGameTutorial tutorial = Tutorial(player);
        TextMesh text = tutorial.Text3D.GetComponent<TextMesh>();
        Run();
        // Under WASD, the first prompt shows the 10 m from the origin to the target. At z 9 the
        // WASD action "Press E" is shown. After switching to Standard and calling CheckControll,
        // the touch action "Tap" is shown.
        Assert.Equal("Go here\n10 m", text.text);
        player.transform.position = new Vector3(0, 0, 9);
        Run();
        Assert.Equal("Press E", text.text);
        PlayerPrefs.SetString("Type of controlling is ", "Standard");
        player.CheckControll();
        Run();
        Assert.Equal("Tap", text.text);
        // NextStep saves the step index so that a rebuilt tutorial can resume from it.
        tutorial.NextStep();
        Assert.Equal(1, PlayerPrefs.GetInt("StepNumber"));

        Engine.Reset();
        tutorial = Tutorial(Player());
        Run();
        // The rebuilt tutorial resumes at step 1. Finishing the second and last target saves
        // "Complete" and removes the InGameTutorial object.
        Assert.Equal(1, tutorial.Step);
        tutorial.NextStep();
        Run();
        Assert.Equal("Complete", PlayerPrefs.GetString("InGameTutorial"));
        Assert.Null(GameObject.Find("InGameTutorial"));

        Engine.Reset();
        // A tutorial that is already complete removes itself on its first frame.
        Tutorial(Player());
        Run();
        Assert.Null(GameObject.Find("InGameTutorial"));
    }

    [Fact]
    public void InGameTutorialInRussianTranslatesOnce()
    {
        PlayerPrefs.SetString("Language", "Rus");
        PlayerPrefs.SetString("Type of controlling is ", "WASD");
        InGameTutorial tutorial = Tutorial(Player());
        Translate translate = tutorial.gameObject.AddComponent<Translate>();
        // The English list maps "Tap" to "Коснись" and "Коснись" to "Коснись дважды". A second
        // translation pass would therefore turn WhatToClick into "Коснись дважды", so the expected
        // "Коснись" shows it was translated only once.
        translate.English.AddRange(new[] { "Tap", "Коснись" });
        translate.Russian.AddRange(new[] { "Коснись", "Коснись дважды" });
        Run(2);
        Assert.Equal("Подойди сюда\nИспользуй WASD\n10 m", tutorial.Text3D.GetComponent<TextMesh>().text);
        tutorial.NextStep();
        Run();
        Assert.Equal("Коснись", tutorial.Targets[0].WhatToClick);
    }

    [Fact]
    public void PointerShowsOnlyWhileLookingAtTheExpectedObject()
    {
        PlayerPrefs.SetString("Type of controlling is ", "Standard");
        InGameTutorial tutorial = Tutorial(Player());
        // Using the camera's initial orientation, after three frames the pointer is visible and
        // the animator's Step equals the target's ID_OF_Pointer of 2.
        Run(3);
        Assert.True(tutorial.pointer.color.a > 0.3f);
        Assert.Equal(2, tutorial.AC.GetInteger("Step"));

        // Turning the camera toward z -5 moves the expected object out of view, and the animator's
        // Step drops to 0.
        GameObject.Find("PlayerCamera").transform.LookAt(new Vector3(0, 0, -5));
        Run();
        Assert.Equal(0, tutorial.AC.GetInteger("Step"));
    }

    [Fact]
    public void RotateUITurnsBackPastMax()
    {
        RotateUI rotate = Add<RotateUI>("Arrow");
        // Speed is positive through five frames and has become negative by the sixth, once the
        // rotation has gone past its maximum.
        Run(5);
        Assert.True(rotate.Speed > 0);
        Run();
        Assert.True(rotate.Speed < 0);
    }

    [Fact]
    public void SlidesShowOnceWithoutControlAndGiveItBack()
    {
        Tutorial Slides(GameObject ui)
        {
            Tutorial slides = Add<Tutorial>("Slides");
            slides.UIObj = ui;
            slides.TutorialObj = slides.gameObject;
            slides.NextB = new GameObject("Next");
            slides.FinishB = new GameObject("Finish");
            slides.Slides = new GameObject("Pages").transform;
            // Max is -2.5, so two slides of -1 take TargetPos.x to -2. A third slide would reach
            // -3, past Max, and the Next button is expected to be hidden at -2.
            slides.Max = -2.5f;
            return slides;
        }
        PlayerController player = Player();
        GameObject ui = new GameObject("UI");
        Tutorial tutorial = Slides(ui);
        // While the slides are showing, the game UI is hidden and the player is not allowed to
        // act.
        Run();
        Assert.False(ui.activeSelf);
        Assert.False(player.Can);

        tutorial.NextSlide(-1);
        Assert.True(tutorial.NextB.activeSelf);
        tutorial.NextSlide(-1);
        Assert.Equal(-2, tutorial.TargetPos.x);
        Assert.False(tutorial.NextB.activeSelf);
        // Finishing saves "Finished", deactivates the slides and gives back both the UI and
        // control.
        tutorial.FinishTutorial();
        Run();
        Assert.Equal("Finished", PlayerPrefs.GetString("Tutorial"));
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(ui.activeSelf && player.Can);

        Engine.Reset();
        player = Player();
        ui = new GameObject("UI");
        // Because the "Finished" flag is saved, new slides deactivate themselves within two frames
        // and hand control straight back.
        tutorial = Slides(ui);
        Run(2);
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(ui.activeSelf && player.Can);
    }

    [Fact]
    public void ControlMenuSavesTheSchemeAndOpensTheGame()
    {
        TypesOfControlling Menu(GameObject inGameUI)
        {
            TypesOfControlling menu = Add<TypesOfControlling>("Menu");
            menu.InGameUI = inGameUI;
            GameObject[] buttons = { menu.Standard = new GameObject("Standard"), menu.Gyro = new GameObject("Gyro"),
                menu.OneTouch = new GameObject("OneTouch"), menu.WASD = new GameObject("WASD") };
            foreach (GameObject b in buttons) { b.AddComponent<Image>(); b.AddComponent<Button>(); }
            return menu;
        }
        PlayerController player = Player();
        GameObject inGameUI = new GameObject("InGameUI");
        TypesOfControlling menu = Menu(inGameUI);
        Run();
        // By default only the Standard and OneTouch buttons are enabled, and the in-game UI stays
        // hidden until a scheme is chosen.
        Assert.True(menu.Standard.GetComponent<Button>().enabled && menu.OneTouch.GetComponent<Button>().enabled);
        Assert.False(menu.Gyro.GetComponent<Button>().enabled || menu.WASD.GetComponent<Button>().enabled);
        Assert.False(inGameUI.activeSelf);

        // Android is cleared first so that the assertion can show EnableUI("Standard") setting it
        // back to true, along with saving the scheme and swapping the menu for the game UI.
        player.Android = false;
        menu.EnableUI("Standard");
        Run();
        Assert.Equal("Standard", PlayerPrefs.GetString("Type of controlling is "));
        Assert.True(inGameUI.activeSelf && player.Android);
        Assert.False(menu.gameObject.activeSelf);

        Engine.Reset();
        Player();
        inGameUI = new GameObject("InGameUI");
        // With a scheme already saved, the menu closes itself and opens the game UI within two
        // frames.
        menu = Menu(inGameUI);
        Run(2);
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(inGameUI.activeSelf);
    }
}
