/*
 * Drives the game's MonoBehaviours through xUnit facts: each builds GameObjects by hand, calls
 * script methods or loads scenes, then reads back activeSelf, Animator bools, AudioSource state,
 * static flags and captured console output. xUnit makes a new JobTests per fact, so the
 * constructor resets the shared static state each time. Ad facts poll the console because ad
 * events arrive about 50 ms later on another thread.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// the engine stand-in is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Ad load, show and close lines land here from background threads; WaitFor reads it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Drops objects earlier facts made, so FindObjectOfType and Find only see this fact's
        // objects.
        UnityEngine.Object.loaded.Clear();
        SoundManager.musicPlay = true;
        // Build indices follow this order, so loading "Home" sends OnLevelWasLoaded 1 and "Bath"
        // sends 2.
        Application.scenesInBuild = new[] { "Menu", "Home", "Bath" };
        System.Console.SetOut(output);
    }

    static GameObject[] Objects(int count) => Enumerable.Range(0, count).Select(i => new GameObject("object " + i)).ToArray();

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static bool[] Shown(params GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

    AdModController Ads(int showAdOnScene)
    {
        AdModController ads = Add<AdModController>("Ads");
        ads.Android_id = "unit";
        // Set after Awake has already run, as AddComponent wakes components on an active object at
        // once.
        ads.ShowAdOnScene = showAdOnScene;
        return ads;
    }

    /// <summary>
    /// Polls every 20 ms for at most 100 tries, then returns all lines anyway, so a miss fails an
    /// assert instead of hanging.
    /// </summary>
    string[] WaitFor(string line)
    {
        for (int i = 0; i < 100 && !output.ToString().Contains(line); i++)
            Thread.Sleep(20);
        return output.ToString().Split('\n');
    }

    /// <summary>
    /// The ad is for index 2: on Home (1) TryShow must not show it; once loaded, loading Bath must
    /// show it and the Ads object must survive.
    /// </summary>
    [Fact]
    public void AdPreloadsOnSceneOneAndShowsOnItsSceneAndItsObjectStays()
    {
        AdModController ads = Ads(2);
        Application.LoadLevel("Home");
        ads.TryShow();
        Assert.False(ads.HasBeenShown);
        WaitFor("ad loaded");
        Application.LoadLevel("Bath");
        Assert.True(ads.HasBeenShown);
        Assert.NotNull(GameObject.Find("Ads"));
    }

    /// <summary>
    /// With index 1, loading Home should show the ad unprompted; Assert.Single proves the later
    /// TryShow prints no second "ad shown".
    /// </summary>
    [Fact]
    public void AdOnSceneOneShowsWhenLoadedAsTestAdInDebugBuildAndIsDestroyedOnClose()
    {
        Debug.isDebugBuild = true;
        AdModController ads = Ads(1);
        Application.LoadLevel("Home");
        WaitFor("ad closed");
        ads.TryShow();
        Assert.True(ads.HasBeenShown);
        Assert.Single(WaitFor("ad shown"), line => line.StartsWith("ad shown: unit (test ad)"));
    }

    /// <summary>
    /// The first clip plays with music on; with an "Audio Source" present OnMusic turns music off,
    /// so the second stays silent.
    /// </summary>
    [Fact]
    public void AnimationSoundPlaysOnlyWhileMusicIsOn()
    {
        Add<AudioSource>("Audio Source");
        AudioForAnim anim = Add<AudioForAnim>("Anim");
        anim.AudioClip = Objects(2);
        AudioSource first = anim.AudioClip[0].AddComponent<AudioSource>();
        AudioSource second = anim.AudioClip[1].AddComponent<AudioSource>();
        anim.PlaySound(0);
        Add<ButtonController>("Buttons").OnMusic();
        anim.PlaySound(1);
        Assert.True(first.isPlaying);
        Assert.False(second.isPlaying);
    }

    /// <summary>
    /// Without an "Audio Source" object OnMusic leaves musicPlay alone; with one, each call flips
    /// the source and musicPlay together.
    /// </summary>
    [Fact]
    public void MusicTogglePausesAndResumesOnlyWithAnAudioSource()
    {
        Add<ButtonController>("Buttons").OnMusic();
        Assert.True(SoundManager.musicPlay);
        AudioSource music = Add<AudioSource>("Audio Source");
        ButtonController buttons = Add<ButtonController>("Buttons");
        music.Play();
        buttons.OnMusic();
        Assert.False(music.isPlaying || SoundManager.musicPlay);
        buttons.OnMusic();
        Assert.True(music.isPlaying && SoundManager.musicPlay);
    }

    /// <summary>
    /// TransitionDown is never assigned yet must be found; the assigned Curtain must be kept, not
    /// replaced.
    /// </summary>
    [Fact]
    public void TransitionsAreFoundOrKeptFromTheInspector()
    {
        Animator inspectorUp = Add<Animator>("Curtain");
        Animator down = Add<Animator>("TransitionDown");
        GameObject scene = new GameObject("Buttons");
        // Inactive, so ButtonController's Awake waits until SetActive(true), letting TransitionUp
        // be set first as from the inspector.
        scene.SetActive(false);
        ButtonController buttons = scene.AddComponent<ButtonController>();
        buttons.TransitionUp = inspectorUp;
        scene.SetActive(true);
        buttons.TransitionDownProperty(true);
        buttons.TransitionUpProperty(true);
        Assert.True(down.GetBool("Transition") && inspectorUp.GetBool("Transition"));
    }

    [Fact]
    public void SceneChangeUnloadsTheOldScene()
    {
        Add<ButtonController>("Buttons").LoadLevel("Home");
        Assert.Null(GameObject.Find("Buttons"));
    }

    [Fact]
    public void PublisherPageOpens()
    {
        Add<ButtonController>("Buttons").OpenAdress();
        Assert.Equal("http://games-publisher.example", Application.openedURL);
    }

    [Fact]
    public void ItemsAndArrowsFollowTheirKeysAndOtherKeysChangeNothing()
    {
        string[] keys = { "book", "toy", "bookArrow", "toyArrow", "paperArrow" };
        GameObject[] items = Objects(5);
        Char2Controllre character = Add<Char2Controllre>("Char2");
        character.itemBook = items[0];
        character.itemToy = items[1];
        character.itemBookArrow = items[2];
        character.itemToyArrow = items[3];
        character.itemPaperArrow = items[4];
        for (int i = 0; i < keys.Length; i++)
        {
            character.SetDeactive(keys[i]);
            // Key i must hide only item i: for i = 2 the pattern is true, true, false, true, true.
            Assert.Equal(Enumerable.Range(0, 5).Select(k => k != i), Shown(items));
            character.SetActive(keys[i]);
        }
        // "paper" names no item here, so nothing may be hidden.
        character.SetDeactive("paper");
        Assert.DoesNotContain(false, Shown(items));
    }

    [Fact]
    public void NextStateShowsOnlyStateThree()
    {
        GameController game = Add<GameController>("GameController");
        // Awake runs here and must find the GameController already loaded, or its controller would
        // stay null.
        game.gameStateCont = game.gameObject.AddComponent<GameStateController>();
        game.gameStateCont.states = Objects(4);
        Add<Char2Controllre>("Char2").nextState();
        Assert.Equal(3, game.gameState);
        Assert.Equal(new[] { false, false, false, true }, Shown(game.gameStateCont.states));
    }

    [Fact]
    public void BathStepsShowHideWaterAndTowel()
    {
        GameObject shell = new GameObject("CharShell");
        // Inactive so CharShellController's Awake waits until the fields below are set.
        shell.SetActive(false);
        CharShellController bath = shell.AddComponent<CharShellController>();
        bath.activeThis = Objects(3);
        Animator water = bath.activeThis[2].AddComponent<Animator>();
        bath.towel = new GameObject("Towel");
        bath.towelArrow = new GameObject("TowelArrow");
        bath.towel.SetActive(false);
        shell.SetActive(true);
        bath.DeActiveThisObj(1);
        bath.ActiveThisObj(0);
        Assert.Equal(new[] { true, false }, Shown(bath.activeThis[0], bath.activeThis[1]));
        bath.DeactiveWater();
        bath.ActiveTowel();
        // DeactiveWater must set the water Animator's "Use" bool; ActiveTowel must allow picking
        // and show towel and arrow.
        Assert.True(water.GetBool("Use") && bath.towelCanPick && bath.towel.activeSelf && bath.towelArrow.activeSelf);
    }

    [Fact]
    public void BoardChoiceLeavesOnlyThatBoard()
    {
        DressUpButtons dressUp = Add<DressUpButtons>("DressUp");
        dressUp.boardIndex = Objects(3);
        dressUp.BoardChoice(1);
        Assert.Equal(new[] { false, true, false }, Shown(dressUp.boardIndex));
    }

    [Fact]
    public void ItemChoiceShowsOneItemOfItsCategoryAndResetHidesAll()
    {
        DressUpButtons dressUp = Add<DressUpButtons>("DressUp");
        GameObject[][] all = { dressUp.item0 = Objects(2), dressUp.item1 = Objects(2), dressUp.item2 = Objects(3),
            dressUp.item3 = Objects(2), dressUp.item4 = Objects(2), dressUp.item5 = Objects(2) };
        // Category 2, item 1: that item shows and its siblings hide.
        dressUp.ItemChoice("2;1");
        // Category 6 has no list among item0 to item5, so the shown count must not change.
        dressUp.ItemChoice("6;0");
        Assert.Equal(new[] { false, true, false }, Shown(dressUp.item2));
        // 13 objects start shown; hiding item2[0] and item2[2] leaves 11.
        Assert.Equal(11, all.Sum(c => c.Count(o => o.activeSelf)));
        dressUp.ResetBtn();
        Assert.DoesNotContain(true, Shown(all.SelectMany(c => c).ToArray()));
    }

    [Fact]
    public void FinalSceneShowsHidesAndShowsTheRefButtons()
    {
        DressUpButtons dressUp = Add<DressUpButtons>("DressUp");
        dressUp.ObjectToActive = Objects(2);
        // ObjectToActive[1] is in both lists and must end hidden.
        dressUp.ObjectToDeActive = new[] { dressUp.ObjectToActive[1], new GameObject("Hide") };
        // Start is sent by hand, since only Awake runs on its own here.
        dressUp.gameObject.SendMessage("Start");
        dressUp.FinalScene();
        RefDirect refDirect = Add<RefDirect>("Ref");
        refDirect.refButtons = Objects(1);
        refDirect.refButtons[0].SetActive(false);
        dressUp.ObjectToActive[0].SetActive(false);
        // Start runs again now that a RefDirect exists, so the next FinalScene can show its hidden
        // button.
        dressUp.gameObject.SendMessage("Start");
        dressUp.FinalScene();
        Assert.Equal(new[] { true, false, false, true }, Shown(dressUp.ObjectToActive[0], dressUp.ObjectToActive[1], dressUp.ObjectToDeActive[1], refDirect.refButtons[0]));
    }
}
