// The game's jobs, one test each, and the rules they rest on, run through the example's scenes.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene through Game's builders, advances it with Engine.Run or Engine.Frame,
/// clicks objects by name and checks what is shown, component fields, the game's static fields and
/// the log. Times are counted in 60-frame seconds, so the ranges in the asserts allow for a frame
/// or two.
/// </summary>
public class JobTests
{
    // The player's log: Debug.Log and the sounds played.
    readonly StringWriter log = new StringWriter();

    static JobTests()
    {
        // Registered once for the class, because Engine.Register appends to static lists that are
        // never cleared.
        Game.Register();
    }

    public JobTests()
    {
        // Debug.Log and PlayOneShot write to Console.Error, so each test reads only its own log
        // lines.
        Console.SetError(log);
        // Static state carries over between scenes, as in Unity, so each test starts from a new game.
        Engine.quit = false;
        Time.timeScale = 1;
        Time.time = 0;
        CardNumber.numeroDeTour = 2;
        CardNumber.firstNumber = CardNumber.secondNumber = 0;
        AudioButton.isActivated = false;
        Selector.hasTaken1 = Selector.hasTaken2 = false;
        TurnManager.isPlayerOneTurn = true;
    }

    /// <summary>
    /// False for an inactive object, an object under an inactive parent, a prefab and an object
    /// removed at the end of a frame.
    /// </summary>
    static bool Shown(string name) => Game.Find(name) != null;

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Throws a NullReferenceException when no active object has the name.
    /// </summary>
    static T Get<T>(string name) => Game.Find(name).GetComponent<T>();

    static CardSelector Card(int number) => Get<CardSelector>("Card" + number);

    /// <summary>
    /// Instantiate appends "(Clone)" to the name, and prefabs are out of Engine.objects, so only
    /// live copies are counted.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.objects.Where(g => g.name == name + "(Clone)").ToArray();

    static void Click(params string[] names)
    {
        foreach (var name in names)
        {
            // The name is the failure message, so a failed assertion tells which object was not on
            // screen.
            Assert.True(Game.Click(name), name);
        }
    }

    // Loads the Level and plays past its intro and GO!.
    static void Play()
    {
        // Five seconds are 300 frames, enough for the count-in and GO! to end, as
        // ClockCountsInThenDownToTheLosePanel shows.
        Engine.Load("Level");
        Engine.Run(5);
    }

    static void Open(string scene)
    {
        Engine.Load(scene);
        // One frame gives the new scene's behaviours their Awake and Start.
        Engine.Frame();
    }

    [Fact]
    public void AnyKeyLoadsTheMenu()
    {
        Engine.Load("Title");
        Engine.Run(0.5f);
        Assert.Equal("Title", Scene);
        // The key is held for this one frame, and the scene switch comes at the end of that same
        // frame.
        Engine.Frame(true);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void LogoTurnsOneDegreeAPhysicsStep()
    {
        Engine.Load("Title");
        Engine.Run(1);
        // In 1 s the engine runs about 50 physics steps of 0.02 s, hence about 50 degrees.
        Assert.InRange(Game.Find("Logo").transform.eulerAngles.y, 49f, 51f);
    }

    [Fact]
    public void RainbowFadesToTheNextColourEveryTwoSeconds()
    {
        Engine.Load("Title");
        var material = Get<Renderer>("Rainbow").material;
        // Orange to yellow from 1 s to 3 s, then yellow to green: each halfway a second later.
        Engine.Run(2);
        Assert.Equal(1f, material.color.r);
        Assert.InRange(material.color.g, 0.7f, 0.8f);
        Engine.Run(2);
        Assert.InRange(material.color.r, 0.45f, 0.55f);
        Assert.Equal(1f, material.color.g);
    }

    [Fact]
    public void VariantShowsExactlyOneChild()
    {
        Engine.Load("Title");
        Engine.Run(0.5f);
        // Assert.Single with a predicate passes only when exactly one of the three names is shown.
        Assert.Single(new[] { "Variant1", "Variant2", "Variant3" }, Shown);
    }

    [Fact]
    public void TitleTicklesForOneSecond()
    {
        Open("Menu");
        Click("Title");
        // At 0.9 s the tickle objects are still up; by 1.1 s the normal ones are back.
        Engine.Run(0.9f);
        Assert.True(Shown("TickleTitle") && Shown("TickleRope") && !Shown("NormalTitle") && !Shown("NormalRope"));
        Engine.Run(0.2f);
        Assert.True(!Shown("TickleTitle") && !Shown("TickleRope") && Shown("NormalTitle") && Shown("NormalRope"));
    }

    [Fact]
    public void MuteHoldsAcrossScenesUntilUnmute()
    {
        Open("Menu");
        Click("Mute");
        Engine.Frame();
        Assert.True(!Shown("Music") && Shown("Unmute") && !Shown("Mute"));
        Click("Credits");
        Engine.Frame();
        Click("Back");
        // The mute is expected to hold in the Menu built anew after Credits.
        Engine.Run(0.1f);
        Assert.Equal("Menu", Scene);
        Assert.False(Shown("Music"));
        Click("Unmute");
        Engine.Frame();
        Assert.True(Shown("Music") && Shown("Mute"));
    }

    [Fact]
    public void PlayFadesTheMusicAndLoadsTheLevelAfterOneSecond()
    {
        Open("Menu");
        var music = Get<AudioSource>("Music");
        Click("Play");
        // The loading screen shows at once, before any frame runs.
        Assert.True(Shown("LoadingScreen"));
        Engine.Run(0.5f);
        // Halfway through the one-second wait the volume is about half.
        Assert.InRange(music.volume, 0.4f, 0.6f);
        Engine.Run(0.4f);
        // At 0.9 s the Menu is still loaded; by 1.1 s the Level is.
        Assert.Equal("Menu", Scene);
        Engine.Run(0.2f);
        Assert.Equal("Level", Scene);
    }

    [Fact]
    public void CreditsAndBack()
    {
        Open("Menu");
        Click("Credits");
        Engine.Frame();
        Assert.Equal("Credits", Scene);
        Click("Back");
        Engine.Frame();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Open("Menu");
        Click("Quit");
        // Application.Quit only sets Engine.quit, so no frame is needed.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ClockCountsInThenDownToTheLosePanel()
    {
        Engine.Load("Level");
        Engine.Run(1);
        // The count-in shows "3" at 1 s and "GO!" at 4.4 s, and by 5 s the panel is gone with 89
        // on the clock.
        Assert.Equal("3", Get<Text>("StartingText").text);
        Engine.Run(3.4f);
        Assert.Equal("GO!", Get<Text>("StartingText").text);
        Engine.Run(0.6f);
        Assert.False(Shown("StartingPanel"));
        Assert.Equal("89", Get<Text>("TimeText").text);
        Assert.Equal("100", Get<Text>("PercentText").text);
        // 5 + 78.5 = 83.5 s without NoMoreTime; it shows by 84 s, and by 85 s the clock text is
        // red.
        Engine.Run(78.5f);
        Assert.False(Shown("NoMoreTime"));
        Engine.Run(0.5f);
        Assert.True(Shown("NoMoreTime"));
        Assert.NotEqual(new Color(1, 0, 0), Get<Text>("TimeText").color);
        Engine.Run(1);
        Assert.Equal(new Color(1, 0, 0), Get<Text>("TimeText").color);
        // The turn passes to player two in the frame that the clock reaches zero.
        while (Timer.currentTime > 0)
        {
            // Single frames, so the checks below land on the frame that reaches zero.
            Engine.Frame();
        }
        Assert.False(TurnManager.isPlayerOneTurn);
        Assert.Equal("0", Get<Text>("TimeText").text);
        Assert.False(Shown("LosePanel"));
        // The lose panel waits a further 2.1 s.
        Engine.Run(2.1f);
        Assert.True(Shown("LosePanel"));
    }

    [Fact]
    public void ClickingACardShowsItsFaceWithAFlipSound()
    {
        Play();
        Click("Card1");
        // Checked right after the click, with no frame between.
        Assert.True(Card(1).recto.activeSelf && !Card(1).verso.activeSelf);
        // PlayOneShot logs "Card1 plays" and a clip name, so the prefix matches any of the three
        // flip clips.
        Assert.Contains("Card1 plays flip", log.ToString());
    }

    [Fact]
    public void ClicksBeforeGoAndOnAFrozenCardAreIgnored()
    {
        Engine.Load("Level");
        // 4.4 s is before GO!, so the Card5 click has no effect; at 5 s Card1 is clicked twice and
        // again 4.8 s later, yet only one flip line is expected.
        Engine.Run(4.4f);
        Click("Card5");
        Assert.False(Card(5).recto.activeSelf);
        Engine.Run(0.6f);
        Click("Card1", "Card1");
        Engine.Run(4.8f);
        Click("Card1");
        Assert.Single(log.ToString().Split((char)10), l => l.StartsWith("Card1 plays flip"));
        Assert.DoesNotContain("Card5 plays", log.ToString());
    }

    [Fact]
    public void APairGoesWithParticlesAndATroopAtEachPlace()
    {
        Play();
        Click("Card1", "Card2");
        // The matched pair is still on screen 0.45 s after the second click and gone by 0.55 s.
        Engine.Run(0.45f);
        Assert.True(Shown("Card1") && Shown("Card2"));
        Engine.Run(0.1f);
        Assert.False(Shown("Card1") || Shown("Card2"));
        // Four particle copies are expected for the two cards.
        Assert.Equal(4, Clones("Particle").Length);
        var troops = Clones("Troup").Select(t => t.transform.position.x).OrderBy(x => x).ToArray();
        Assert.Equal(2, troops.Length);
        // Troops appear at Card1's x of -3 and Card2's of -1, from Game's grid.
        Assert.InRange(troops[0], -3.1f, -2.9f);
        Assert.InRange(troops[1], -1.1f, -0.9f);
    }

    [Fact]
    public void AMismatchTurnsBothCardsBackAndCard3Or4CostsFiveSeconds()
    {
        Play();
        float before = Timer.currentTime;
        Click("Card1", "Card5");
        Engine.Run(0.6f);
        Assert.True(!Card(1).recto.activeSelf && Card(1).verso.activeSelf && !Card(5).recto.activeSelf && Card(5).verso.activeSelf);
        // A plain mismatch costs only the 0.6 s that ran: between 0.5 and 0.7 s off the clock.
        Assert.InRange(Timer.currentTime, before - 0.7f, before - 0.5f);
        Click("Card2", "Card3");
        Engine.Run(0.6f);
        Assert.True(!Card(3).recto.activeSelf && Card(3).verso.activeSelf);
        // Card3 adds a 5 s loss: 0.6 + 0.6 + 5 = 6.2 s in all, checked as 6.1 to 6.3.
        Assert.InRange(Timer.currentTime, before - 6.3f, before - 6.1f);
    }

    [Fact]
    public void TheBonusPairAddsTimeAndTurnsTheClockGreen()
    {
        Play();
        float before = Timer.currentTime;
        Click("Card7", "Card8");
        Engine.Run(0.6f);
        // After the 0.6 s that ran, the clock stands 19.3 to 19.5 s above where it was.
        Assert.InRange(Timer.currentTime, before + 19.3f, before + 19.5f);
        Assert.Equal(2, Clones("HealParticle").Length);
        // Card7 and Card8 have no troop, so no Troup copies appear.
        Assert.Empty(Clones("Troup"));
        // One more frame is needed for the clock text to turn green; 1.5 s later it is white
        // again.
        Engine.Frame();
        Assert.Equal(new Color(0, 1, 0), Get<Text>("TimeText").color);
        Engine.Run(1.5f);
        Assert.Equal(new Color(1, 1, 1), Get<Text>("TimeText").color);
    }

    [Fact]
    public void TroopsWalkToTheDragonHitItAndVanishWhenItDies()
    {
        Play();
        Click("Card1", "Card2");
        Engine.Run(1.5f);
        var troop = Clones("Troup")[0].transform;
        var p = troop.position;
        // The expected angle is Transform.LookAt's atan2(dx, dz) toward the dragon at (0, 0, 10),
        // to one decimal place.
        Assert.Equal(Math.Atan2(-p.x, 10 - p.z) * 180 / Math.PI, troop.eulerAngles.y, 1);
        Assert.Equal(180f, troop.GetComponent<TroupLife>().lifeSlider.transform.eulerAngles.y, 1);
        Assert.Contains("Troup(Clone) plays start", log.ToString());
        Engine.Run(1.7f);
        var troops = Clones("Troup").Select(t => t.GetComponent<TroupLife>()).ToArray();
        // After 3.2 s every troop is within one unit of the Target at (0, 0, 8), in the attacking
        // look.
        Assert.True(troops.All(t => Vector3.Distance(t.transform.position, new Vector3(0, 0, 8)) < 1 && t.attacking.activeSelf && !t.nonAttacking.activeSelf));
        // Each point of troop life lost matches 50 of the dragon's: two troops at 98 life give 4
        // points, so 200 off the dragon's 5000.
        Assert.Equal(5000 - DragonLife.life, 50 * troops.Sum(t => 100 - t.lifeVariable));
        Assert.Contains("Troup(Clone) plays slash", log.ToString());
        Engine.Run(1);
        // One second more: the troops are gone and the dragon's life is at or below zero.
        Assert.Empty(Clones("Troup"));
        Assert.True(DragonLife.life <= 0);
    }

    [Fact]
    public void GoldenSlimesHalveTheSpeedSilentlyUntilTheyDie()
    {
        Play();
        Click("Card5", "Card6");
        Engine.Run(0.6f);
        // With timeScale at 0.5, Engine.Frame halves deltaTime and the physics steps.
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(7.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Clones("GoldenSlime"));
        Assert.NotEmpty(Clones("DeathFeedback"));
        // After 8.1 s the golden slimes are gone and the dragon stands at exactly 1000.
        Assert.Equal(1000, DragonLife.life);
        // "Slime(Clone) plays" also matches lines of "GoldenSlime(Clone)", so neither kind may
        // have played a sound.
        Assert.DoesNotContain("Slime(Clone) plays", log.ToString());
    }

    [Fact]
    public void TheDragonDiesAtZeroAndTheWinPanelShowsThreeStars()
    {
        Play();
        Assert.Equal("5000", Get<Text>("LifeText").text);
        // Life is set directly; one frame carries it to the text and the slider.
        DragonLife.life = 40;
        Engine.Frame();
        Assert.Equal("40", Get<Text>("LifeText").text);
        Assert.Equal(40f, Get<Slider>("LifeSlider").value);
        DragonLife.life = 0;
        Engine.Frame();
        // The clock stops once the dragon dies, so the value read here must hold a second later.
        float stopped = Timer.currentTime;
        Engine.Run(1);
        Assert.False(Shown("Dragon"));
        Assert.Single(Clones("DragonDeath"));
        Assert.Equal(stopped, Timer.currentTime);
        Assert.True(Shown("WinPanel") && Shown("Star1") && Shown("Star2") && Shown("Star3"));
    }

    [Theory]
    [InlineData(45, true)]
    [InlineData(20, false)]
    public void StarsFollowTheTimeLeft(float timeLeft, bool twoStars)
    {
        Play();
        Timer.currentTime = timeLeft;
        DragonLife.life = 0;
        Engine.Frame();
        Assert.True(Shown("Star1") && !Shown("Star3"));
        // With 45 s left Star2 shows, with 20 s it doesn't; Star3 shows in neither.
        Assert.Equal(twoStars, Shown("Star2"));
    }

    [Fact]
    public void TheDragonHealsEveryTwentySecondsUpToItsCap()
    {
        Play();
        var fill = Get<Image>("HealSliderFill");
        // Set below the 5000 cap so that the next heal has room.
        DragonLife.life = 1000;
        Engine.Run(17.9f);
        // The heal gauge counts up at one a second toward its maximum of 20, so 17.9 s gives about
        // 17.9.
        Assert.InRange(Get<Slider>("HealSlider").value, 17.8f, 18f);
        Assert.Equal(new Color(1, 1, 1), fill.color);
        Engine.Run(0.2f);
        // By 18.1 s the fill has turned yellow and a healer effect has been made.
        Assert.Equal(new Color(1, 1, 0), fill.color);
        Assert.NotEmpty(Clones("HealerFeedback"));
        Engine.Run(2);
        // After 20.1 s one heal has brought the life to between 1100 and 2999.
        Assert.InRange(DragonLife.life, 1100, 2999);
        Assert.Equal(new Color(1, 1, 1), fill.color);
        DragonLife.life = 4950;
        // 4950 plus another heal stops at the 5000 cap.
        Engine.Run(20.1f);
        Assert.Equal(5000, DragonLife.life);
    }

    [Fact]
    public void TheSpitterSpitsABlockerAndAttacksNearbyTroops()
    {
        Play();
        var spitter = Get<BlockerLauncher>("Spitter");
        // oritimer lies between 10 and 29, and the slider shows the elapsed part, oritimer minus
        // timer, out of oritimer.
        Assert.InRange(spitter.oritimer, 10, 29);
        Assert.Equal(spitter.oritimer - spitter.timer, spitter.slid.value);
        Assert.Equal(spitter.oritimer, spitter.slid.maxValue);
        // Card3 and Card4 bring slimes, which the spitter is expected to attack within 0.7 s.
        Click("Card3", "Card4");
        Engine.Run(0.7f);
        Assert.True(spitter.attacking.activeSelf && !spitter.normal.activeSelf);
        Assert.Contains("Spitter plays slash", log.ToString());
        // Just past the countdown, the blocker copy appears at the spitter's position (3, 0, 1).
        Engine.Run(spitter.timer + 0.05f);
        Assert.Equal(new Vector3(3, 0, 1), Clones("Blocker").Single().transform.position);
        Assert.True(Shown("Spit"));
        Assert.Equal(new Color(1, 0, 0), Get<Image>("SpitSliderFill").color);
        Engine.Run(4.6f);
        Assert.False(Shown("Spit"));
        Assert.Equal(new Color(0.5f, 0, 0.5f), Get<Image>("SpitSliderFill").color);
    }

    [Fact]
    public void ABlockerLocksNearbyCardsUntilFourSecondsAfterItHasGone()
    {
        Play();
        Engine.Run(Get<BlockerLauncher>("Spitter").timer + 0.05f);
        var blocker = Clones("Blocker").Single();
        float turn = blocker.transform.eulerAngles.y;
        // Angles are wrapped to 0 to 360, so a turn between -15 and 33 degrees shows as up to 33
        // or from 345.
        Assert.True(turn <= 33 || turn >= 345);
        Engine.Frame();
        // Card4 (x 3, z 0) and Card8 (x 3, z 2) lie one unit from the spitter at (3, 0, 1) and get
        // blocked; Card3 at x 1 is further off and doesn't.
        Assert.True(Card(4).Blocked.activeSelf && !Card(4).nonBlocked.activeSelf && Card(8).Blocked.activeSelf && !Card(3).Blocked.activeSelf);
        Click("Card4");
        Assert.False(Card(4).recto.activeSelf);
        // The blocker is still there 5.3 s on and gone by 5.5 s, its Destroyer time.
        Engine.Run(5.3f);
        Assert.True(blocker != null);
        Engine.Run(0.2f);
        // The held reference compares through Object's operator, so it equals null once
        // Engine.Frame removes the object, though the reference itself is kept.
        Assert.True(blocker == null);
        Assert.True(new[] { "poison", "splash", "vanish" }.All(clip => log.ToString().Contains("Blocker(Clone) plays " + clip)));
        Engine.Run(3.8f);
        // The card stays blocked 3.8 s after the blocker goes and is free by 4.1 s.
        Assert.True(Card(4).Blocked.activeSelf);
        Engine.Run(0.3f);
        Assert.True(Card(4).nonBlocked.activeSelf && !Card(4).Blocked.activeSelf);
        Click("Card4");
        Assert.True(Card(4).recto.activeSelf);
    }

    [Fact]
    public void PauseResumeRestartAndMap()
    {
        Play();
        Click("Pause");
        Assert.True(Shown("PauseScreen"));
        float paused = Timer.currentTime;
        Engine.Run(1);
        // While paused the clock doesn't move.
        Assert.Equal(paused, Timer.currentTime);
        Click("Resume");
        Engine.Run(1);
        Assert.False(Shown("PauseScreen"));
        // After Resume, one second takes about one second off.
        Assert.InRange(Timer.currentTime, paused - 1.1f, paused - 0.9f);
        var clock = Game.Find("Clock");
        Click("Pause", "Restart");
        Engine.Frame();
        Assert.Equal("Level", Scene);
        // The old Clock reference compares equal to null after the restart, while a new Clock is
        // on screen.
        Assert.True(clock == null && Shown("Clock"));
        Click("Pause", "Map");
        Engine.Frame();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void SelectorHidesCard1AndCard2ThreeSecondsAfterBothFlags()
    {
        Play();
        // Both flags are set directly instead of by taking cards.
        Selector.hasTaken1 = Selector.hasTaken2 = true;
        Engine.Run(2.9f);
        Assert.True(Shown("Card1") && Shown("Card2"));
        // Card1 and Card2 remain at 2.9 s and are gone by 3.1 s.
        Engine.Run(0.2f);
        Assert.False(Shown("Card1") || Shown("Card2"));
    }
}
