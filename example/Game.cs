// The example: does the Unity player's part: builds the four scenes in code from the scripts of src/, runs frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code where Unity would load them from scene and prefab files, and
/// drives the Engine from console commands; Register, Find and Click also serve the tests, which
/// share the same static state.
/// </summary>
public static class Game
{
    // A UI button is a plain object whose click runs the method the scene wires to it.
    static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
    static readonly Color white = new Color(1, 1, 1), red = new Color(1, 0, 0), green = new Color(0, 1, 0), yellow = new Color(1, 1, 0), purple = new Color(0.5f, 0, 0.5f);

    /// <summary>
    /// Reads one command per line until input ends or Engine.quit is set, which Application.Quit
    /// does; only wait and key advance frames, while click and show act between frames.
    /// </summary>
    public static void Main()
    {
        Register();
        Engine.Load("Title");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the rest of the line whole, so "click Main
            // Camera" looks for an object named "Main Camera".
            var words = line.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            // Parsing with the invariant culture reads "0.5" the same on every machine; a wait
            // without a valid number falls through to the help line.
            if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                // At the Engine's 60 frames a second, "wait 0.5" runs 30 frames.
                Engine.Run(seconds);
            }
            else if (words[0] == "click")
            {
                if (!Click(rest))
                {
                    Console.WriteLine($"{rest} is not on screen");
                }
            }
            else if (words[0] == "key")
            {
                // The key counts as held for this one frame only, since the next Frame call
                // without an argument resets Input.anyKey to false.
                Engine.Frame(true);
            }
            else if (words[0] == "show")
            {
                // With no parent, Show prints the scene name and then walks the tree from the root
                // objects.
                Show(null, "");
            }
            else if (words[0] != "")
            {
                Console.WriteLine("commands: wait SECONDS, click NAME, key, show");
            }
        }
    }

    // In build order.
    public static void Register()
    {
        Engine.Register("Title", Title);
        Engine.Register("Menu", Menu);
        Engine.Register("Level", Level);
        Engine.Register("Credits", Credits);
    }

    // The first active object of that name.
    public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name && g.activeInHierarchy);

    /// <summary>
    /// A registered button runs its bound action in place of OnMouseDown, and any other found
    /// object gets OnMouseDown on each of its behaviours. False means only that no active object
    /// has the name, so clicking an object that reacts to nothing still returns true.
    /// </summary>
    public static bool Click(string name)
    {
        // Find takes the earliest created active match; prefabs are out of Engine.objects and
        // never match, but their copies do under their "(Clone)" names.
        var clicked = Find(name);
        if (clicked == null)
        {
            return false;
        }
        if (buttons.TryGetValue(clicked, out var run))
        {
            run();
        }
        else
        {
            Engine.Click(clicked);
        }
        return true;
    }

    /// <summary>
    /// Prints one line per active object, indenting two spaces per level of depth. An object whose
    /// own flag is off is left out with its whole subtree, and only roots show position and angles.
    /// </summary>
    static void Show(Transform parent, string indent)
    {
        if (parent == null)
        {
            Console.WriteLine(SceneManager.GetActiveScene().name);
        }
        foreach (var g in Engine.objects.Where(g => g.transform.parent == parent && g.activeSelf).ToList())
        {
            var line = indent + g.name;
            if (parent == null)
            {
                line += $" at {g.transform.position} turned {g.transform.eulerAngles}";
            }
            var text = g.GetComponent<Text>();
            var slider = g.GetComponent<Slider>();
            var image = g.GetComponent<Image>();
            var renderer = g.GetComponent<Renderer>();
            var source = g.GetComponent<AudioSource>();
            // Each component present adds its part in the order text, slider, image, renderer
            // colour, volume; a slider at 12.5 of 20, for example, adds " slider 12.5 of 20".
            line += (text != null ? $" text \"{text.text}\" {text.color}" : "") + (slider != null ? $" slider {slider.value:0.##} of {slider.maxValue:0.##}" : "")
                + (image != null ? $" image {image.color}" : "") + (renderer != null ? $" colour {renderer.material.color}" : "") + (source != null ? $" volume {source.volume:0.##}" : "");
            Console.WriteLine(line);
            Show(g.transform, indent + "  ");
        }
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, so every object made here
    /// belongs to the loaded scene unless Engine.Prefab takes it out. An inactive flag hides the
    /// object and its children from Find, Show and all messages until something activates it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Registering the object in buttons makes Click run the action instead of sending OnMouseDown.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action run)
    {
        var g = Make(name, parent);
        buttons[g] = run;
        return g;
    }

    static Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

    static Slider Bar(string name, GameObject parent, float max)
    {
        var slider = Make(name, parent).AddComponent<Slider>();
        slider.maxValue = max;
        return slider;
    }

    // A slider with a coloured fill, as the healer and the spitter show.
    static (Slider, GameObject) Gauge(string name, GameObject parent, float max)
    {
        var slider = Bar(name, parent, max);
        // The fill is a child named after the slider, so "HealSlider" gets "HealSliderFill"; the
        // tuple holds the slider first and the fill's object second.
        return (slider, Make(name + "Fill", slider.gameObject).AddComponent<Image>().gameObject);
    }

    /// <summary>
    /// Clip names are numbered from 1, so Clips("flip", 3) gives flip1, flip2 and flip3; these
    /// names appear in the log lines that PlayOneShot writes.
    /// </summary>
    static AudioClip[] Clips(string name, int count) => Enumerable.Range(1, count).Select(i => new AudioClip(name + i)).ToArray();

    static GameObject Camera(float x, float y, float z)
    {
        var camera = At(Make("Main Camera"), x, y, z);
        camera.tag = "MainCamera";
        return camera;
    }

    // A prefab that removes itself after its time: blank art in place of the effect.
    static GameObject Effect(string name, float timer)
    {
        // Made through the GameObject constructor, so it first joins the scene and Engine.Prefab
        // then takes it out; only copies made with Instantiate take part in frames.
        var g = new GameObject(name);
        g.AddComponent<Destroyer>().timer = timer;
        Engine.Prefab(g);
        return g;
    }

    static TroupLife Troop(string name, int damage, int life, GameObject death)
    {
        // The "Troup" tag is set on the root only; the children made below keep "Untagged".
        var g = new GameObject(name) { tag = "Troup" };
        var troop = g.AddComponent<TroupLife>();
        troop.damage = damage;
        troop.life = life;
        troop.feedbackDeath = death;
        // Made inactive, so the attacking look starts hidden and the non-attacking one shown.
        troop.attacking = Make("Attacking", g, false);
        troop.nonAttacking = Make("NonAttacking", g);
        troop.Source = g.AddComponent<AudioSource>();
        troop.clipAudioStart = Clips("start", 2);
        troop.clipAudioSlash = Clips("slash", 3);
        g.AddComponent<TroupNavigation>();
        g.AddComponent<transformLookAt>().isTroup = true;
        troop.lifeSlider = Bar("LifeBar", g, 1);
        troop.lifeSlider.gameObject.AddComponent<transformLookAt>();
        // Called last so that every child made above leaves the scene with the root; a child added
        // after this call would stay in the scene as a loose object.
        Engine.Prefab(g);
        return troop;
    }

    static void Title()
    {
        Camera(0, 1, -10);
        Make("PressAnyKey").AddComponent<AnyKey>().sceneToGo = "Menu";
        Make("Logo").AddComponent<AutoRotate>();
        var rainbow = Make("Rainbow");
        rainbow.AddComponent<Renderer>();
        rainbow.AddComponent<RandomColor>().colors = new[] { red, new Color(1, 0.5f, 0), yellow, green, new Color(0, 0, 1), new Color(0.25f, 0, 0.5f), new Color(0.5f, 0, 1) };
        var variant = Make("Variant").AddComponent<RandomR>();
        // The three variants are children of one object, and the tests expect exactly one of them
        // shown.
        variant.rd1 = Make("Variant1", variant.gameObject);
        variant.rd2 = Make("Variant2", variant.gameObject);
        variant.rd3 = Make("Variant3", variant.gameObject);
    }

    static void Menu()
    {
        Camera(0, 1, -10);
        // One AudioSource serves both the menu buttons, as source, and the sound toggle, through
        // its object as music.
        var music = Make("Music").AddComponent<AudioSource>();
        var menu = Make("MenuButtons").AddComponent<Buttons>();
        menu.loadingScreen = Make("LoadingScreen", null, false);
        menu.sceneToGo = "Level";
        menu.timer = 1;
        menu.source = music;
        // Each button is a child object whose click runs a method of the one Buttons component;
        // clicking Play, for example, runs GoToLevel.
        Button("Play", menu.gameObject, menu.GoToLevel);
        Button("Credits", menu.gameObject, menu.Credits);
        Button("Quit", menu.gameObject, menu.Quit);
        var sound = Make("Sound").AddComponent<AudioButton>();
        sound.music = music.gameObject;
        // The Unmute object runs DisbalesAudio and the Mute object runs AblesAudio; the tests
        // expect Mute to hide Music and show Unmute.
        sound.activButton = Button("Unmute", sound.gameObject, sound.DisbalesAudio);
        sound.unactivButton = Button("Mute", sound.gameObject, sound.AblesAudio);
        var title = Make("Title").AddComponent<TitleTickle>();
        // The title itself is a button, so clicking it runs Touch rather than OnMouseDown.
        buttons[title.gameObject] = title.Touch;
        title.normalTitle = Make("NormalTitle", title.gameObject);
        title.tickleTitle = Make("TickleTitle", title.gameObject, false);
        title.normalRope = Make("NormalRope", title.gameObject);
        title.tickleRope = Make("TickleRope", title.gameObject, false);
    }

    static void Credits()
    {
        Camera(0, 1, -10);
        Label("CreditsText").text = "A card game against a dragon";
        var back = Make("Back");
        // Back gets a Buttons component of its own, with its other fields left at their defaults,
        // and its click runs Map.
        buttons[back] = back.AddComponent<Buttons>().Map;
    }

    static void Level()
    {
        Camera(0, 10, -6);
        var pause = Make("Pause").AddComponent<Buttons>();
        buttons[pause.gameObject] = pause.Pause;
        // The lose, win and pause panels each get Restart and Map buttons, all bound to the one
        // Buttons component on Pause.
        void RestartAndMap(GameObject panel)
        {
            Button("Restart", panel, pause.Restart);
            Button("Map", panel, pause.Map);
        }

        var timer = Make("Clock").AddComponent<Timer>();
        timer.timeMultiplier = 2;
        timer.red = red;
        timer.green = green;
        timer.timetext = Label("TimeText", timer.gameObject);
        timer.timetext.gameObject.tag = "TimeText";
        timer.startingPanel = Make("StartingPanel", timer.gameObject, false);
        timer.startingTimetext = Label("StartingText", timer.startingPanel);
        timer.nomore = Make("NoMoreTime", timer.gameObject, false);
        timer.LosePanel = Make("LosePanel", timer.gameObject, false);
        RestartAndMap(timer.LosePanel);

        // Effect lifetimes in seconds: death feedback 2, card particle 1, heal particle 1.5.
        var death = Effect("DeathFeedback", 2);
        var particle = Effect("Particle", 1);
        var heal = Effect("HealParticle", 1.5f);
        var bonus = heal.AddComponent<BonusTimeColor>();
        bonus.green = green;
        bonus.normal = white;
        // Troop takes damage, then life, then the death effect: the plain troop has 50 and 100,
        // the slime 10 and 100, the golden slime 10 and 200.
        var slime = Troop("Slime", 10, 100, death);
        slime.isslime = true;
        var golden = Troop("GoldenSlime", 10, 200, death);
        golden.isslime = golden.isGoldeNslime = true;
        // Indexed by pair: Card1 and Card2 summon Troup, Card3 and Card4 Slime, Card5 and Card6
        // GoldenSlime, and Card7 and Card8 nothing, since the last slot is null.
        var troops = new[] { Troop("Troup", 50, 100, death).gameObject, slime.gameObject, golden.gameObject, null };

        var cards = new CardDestroyer[8];
        for (int i = 0; i < 8; i++)
        {
            // Four cards a row, two units apart: x = 2 * (i % 4) - 3 gives -3, -1, 1, 3, and z = 2
            // * (i / 4) gives 0 for Card1 to Card4 and 2 for Card5 to Card8; Card6 (i = 5) sits at
            // (-1, 0, 2).
            var card = At(Make("Card" + (i + 1)), 2 * (i % 4) - 3, 0, 2 * (i / 4));
            var selector = card.AddComponent<CardSelector>();
            selector.originaltime = 4;
            selector.clipAudio = Clips("flip", 3);
            card.AddComponent<CardNumber>().originalTime = 4;
            // Integer division gives one number per pair: Card1 and Card2 get 1, up to Card7 and
            // Card8 with 4.
            card.AddComponent<Index>().index = i / 2 + 1;
            var destroyer = cards[i] = card.AddComponent<CardDestroyer>();
            destroyer.coll = card.AddComponent<Collider>();
            selector.Source = card.AddComponent<AudioSource>();
            // Chained assignment gives the selector and the destroyer the same Recto and Verso
            // objects, with only the back shown at first.
            selector.recto = destroyer.recto = Make("Recto", card, false);
            selector.verso = destroyer.verso = Make("Verso", card);
            selector.nonBlocked = Make("NonBlocked", card);
            selector.Blocked = Make("Blocked", card, false);
            destroyer.Froezn = Make("Frozen", card, false);
            destroyer.troup = troops[i / 2];
            destroyer.particle = particle;
            destroyer.particleHeal = heal;
            // Only Card7 and Card8 give time and only Card3 and Card4 lose it; degats follows from
            // these: 10 for the time-giving pair, 5 for Card3 and Card4 (i = 2 gives 5), 0 for the
            // rest.
            destroyer.givesTime = i >= 6;
            destroyer.losesTime = i == 2 || i == 3;
            destroyer.degats = i >= 6 ? 10 : destroyer.losesTime ? 5 : 0;
        }
        for (int i = 0; i < 8; i++)
        {
            // XOR with 1 pairs neighbours, 0 with 1, 2 with 3 and so on; this needs its own loop
            // because for an even i the partner card does not exist yet in the first.
            cards[i].thePair = cards[i ^ 1].gameObject;
        }

        // The dragon sits at z = 10 behind the grid, and the Target object two units in front of
        // it at z = 8.
        var dragon = At(Make("Dragon"), 0, 0, 10);
        dragon.tag = "Dragon";
        var life = dragon.AddComponent<DragonLife>();
        life.Dragon = dragon;
        life.particleDeath = Effect("DragonDeath", 2);
        life.instantiator = dragon.transform;
        var healer = dragon.AddComponent<DragonHealer>();
        // The heal gauge hangs under LifeCanvas and runs to 20; Gauge's tuple is unpacked into the
        // healer's slider and fill fields.
        var canvas = Make("LifeCanvas", dragon);
        canvas.AddComponent<transformLookAt>();
        (healer.slid, healer.sliders) = Gauge("HealSlider", canvas, 20);
        healer.part = dragon.AddComponent<ParticleSystem>();
        healer.colo = yellow;
        healer.coloNormal = white;
        healer.healerFeedback = Effect("HealerFeedback", 1);
        healer.instantiator = dragon.transform;
        At(Make("Target"), 0, 0, 8).tag = "Target";

        var spitter = At(Make("Spitter"), 3, 0, 1).AddComponent<BlockerLauncher>();
        // The blocker is a prefab that removes itself 5.5 s after each copy is made.
        var blocker = Effect("Blocker", 5.5f);
        blocker.tag = "Blocker";
        blocker.AddComponent<blockerrottor>();
        blocker.AddComponent<CardBlocker>();
        var poison = blocker.AddComponent<PoisonSound>();
        poison.Source = blocker.AddComponent<AudioSource>();
        poison.clipStart = Clips("poison", 2);
        poison.splash = new AudioClip("splash");
        poison.Disp = new AudioClip("vanish");
        spitter.blocker = blocker;
        spitter.normal = Make("Normal", spitter.gameObject);
        spitter.attacking = Make("Attacking", spitter.gameObject, false);
        spitter.Spit = Make("Spit", spitter.gameObject, false);
        spitter.part = Make("SpitParticles", spitter.gameObject).AddComponent<ParticleSystem>();
        spitter.partD = Make("VanishParticles", spitter.gameObject).AddComponent<ParticleSystem>();
        (spitter.slid, spitter.sliders) = Gauge("SpitSlider", spitter.gameObject, 30);
        spitter.purple = purple;
        spitter.Red = red;
        spitter.Source = spitter.gameObject.AddComponent<AudioSource>();
        spitter.clipAudioSlash = Clips("slash", 3);

        // The win panel is a hidden root; Star1 has no field of its own, so it shows whenever the
        // panel does, while Star2 and Star3 are handed to DragonLife.
        life.WinPanel = Make("WinPanel", null, false);
        Make("Star1", life.WinPanel);
        life.star2 = Make("Star2", life.WinPanel);
        life.star3 = Make("Star3", life.WinPanel);
        RestartAndMap(life.WinPanel);
        life.lifeText = Label("LifeText");
        // LifeSlider runs to 5000, the dragon's starting life in the tests.
        life.lifeSlider = Bar("LifeSlider", null, 5000);
        var percent = Label("PercentText");
        // The Percentage component writes to the Text on its own object.
        percent.gameObject.AddComponent<Percentage>().percentText2 = percent;
        pause.pauseScreen = Make("PauseScreen", null, false);
        Button("Resume", pause.pauseScreen, pause.Resume);
        RestartAndMap(pause.pauseScreen);
        Make("Turns").AddComponent<TurnManager>();
        var picker = Make("Selector").AddComponent<Selector>();
        // The Selector is given Card1 and Card2, the first pair.
        picker.card1 = cards[0].gameObject;
        picker.card2 = cards[1].gameObject;
    }
}
