// Does the engine's part, which the Unity player does in the game: the build list, each scene
// built from the game's own classes and wired as the scene would wire it (art is left out), frames
// at 60 a second, and typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program.Main drives the game from typed commands, one per input line. Exceptions thrown by a
/// command reach Main's catch, which prints them. Exceptions thrown in a behaviour's Awake, Start
/// or Update are printed by Engine, and the game carries on.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame. Engine.Frame multiplies it by Time.timeScale to get Time.deltaTime, so at
    /// time scale 0 a frame passes no game time.
    /// </summary>
    const float step = 1f / 60;

    /// <summary>
    /// Begin loads the menu. The loop then ends when input runs out or a script calls
    /// Application.Quit. The flag is checked before each read, so no line is read after a quit.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    // Scene 0 stands before the menu in the build list; the scripts never load it.
    public static void Begin()
    {
        // Build indices are 0 Splash, 1 Menu, 2 LevelSelection, then BhLevel1 to BhLevel10 at 3 to
        // 12. So level n sits at index n + 2, and BhLevel4 is index 6.
        Engine.buildList = new[] { "Splash", "Menu", "LevelSelection" }.Concat(Enumerable.Range(1, 10).Select(n => "BhLevel" + n)).ToArray();
        // Engine.Load calls this after clearing the old objects and before any Awake, so every
        // field wired below is set when the scripts wake. Splash matches no branch and builds
        // nothing.
        Engine.build = name =>
        {
            if (name == "Menu")
                Menu();
            else if (name == "LevelSelection")
                Picker();
            else if (name.StartsWith("BhLevel"))
                Level();
        };
        // The menu's behaviours are awake now, but their Start waits for the first frame a command
        // runs.
        Engine.Load(1);
    }

    public static void Run(string line)
    {
        // A blank line leaves no words, so FirstOrDefault gives null and the help text prints. A
        // command missing its argument throws on words[1] or words[2].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                // An unknown name and an object without a Button both end as null here.
                var button = Find(words[1])?.GetComponent<Button>();
                if (button == null)
                    Console.WriteLine("no button " + words[1]);
                else if (!Engine.Click(button))
                    Console.WriteLine(words[1] + " is hidden or disabled");
                else
                    Engine.Frame(step);
                break;
            case "escape":
                // Engine.Frame clears the key after the frame's Updates, so only this frame sees
                // the escape.
                Input.keyDown = KeyCode.Escape;
                Engine.Frame(step);
                break;
            case "drag":
                // The touch is cleared by Engine.Frame after this frame, like the key.
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
                Engine.Frame(step);
                break;
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Engine.Frame(step);
                break;
            case "points":
                // Points and bullets only set shared state. No frame runs, so nothing reacts until
                // a later command runs one.
                GameVariables.points = int.Parse(words[1]);
                break;
            case "bullets":
                GameVariables.bullets = int.Parse(words[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click NAME, escape, drag DX DY, frames N, points N, bullets N, show");
                break;
        }
    }

    /// <summary>
    /// Searches every object of the loaded scene, active or not, in creation order. With duplicate
    /// names the first one created wins, and a missing name gives null.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static void Show()
    {
        var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        Console.WriteLine("scene " + Application.loadedLevel + ": " + Application.loadedLevelName);
        Console.WriteLine("active: " + string.Join(", ", active.Select(o => o.name)));
        // `b && b.enabled` relies on Object's conversion to bool, which is false for a missing
        // Button.
        Console.WriteLine("buttons enabled: " + string.Join(", ", active.Select(o => o.GetComponent<Button>()).Where(b => b && b.enabled).Select(b => b.name)));
        foreach (var text in active.Select(o => o.GetComponent<Text>()).Where(t => t))
            Console.WriteLine("label " + text.name + ": " + text.text);
        foreach (var camera in active.Select(o => o.GetComponent<Camera>()).Where(c => c))
            Console.WriteLine("camera angles " + camera.transform.localEulerAngles + ", field of view " + camera.fieldOfView);
        foreach (var bird in active.Where(o => o.GetComponent<Way_Points>()))
            Console.WriteLine(bird.name + " at " + bird.transform.position);
        Console.WriteLine("time scale " + Time.timeScale + ", zoom " + GameVariables.isZoom + ", unlocked levels " + PlayerPrefs.GetInt("UnlockedLevels"));
    }

    /// <summary>
    /// The GameObject constructor registers the object with the scene being built. An object made
    /// inactive, or placed under an inactive parent, is not active in the hierarchy, so Engine
    /// skips its behaviours and Click refuses its buttons.
    /// </summary>
    static GameObject Create(string name, Component parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new() => Create(name, parent, active).AddComponent<T>();

    // Every button has a sound, as the scripts play one on most of them.
    static Button Button(string name, Action click, Component parent = null)
    {
        // A null click leaves the button with no listener, as for fire. A listener can still be
        // added later, as retry's is.
        var button = Add<Button>(name, parent);
        button.gameObject.AddComponent<AudioSource>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The panel and exitScreen start inactive, so yes and no, as children of exitScreen, can't be
    /// clicked until it is activated.
    /// </summary>
    static void Menu()
    {
        var music = Create("music");
        music.AddComponent<AudioSource>();
        var menu = music.AddComponent<MainMenuScene>();
        menu.play = Button("play", menu.Play);
        menu.moreApps = Button("moreApps", menu.MoreGames);
        menu.removeAds = Create("removeAds");
        menu.panel = Create("panel", null, false);
        menu.exitScreen = Add<Image>("exitScreen", null, false);
        menu.yes = Button("yes", menu.yesExit, menu.exitScreen);
        menu.no = Button("no", menu.noResume, menu.exitScreen);
        menu.noSound = Create("noSound");
        menu.noSound.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Only level1 and image1 start active (i == 0). The back button is one Button held by both the
    /// picker and MainMenu, with MainMenu.home as its listener.
    /// </summary>
    static void Picker()
    {
        var picker = Create("LevelSelection").AddComponent<LevelSelection>();
        picker.levels = new Image[10];
        picker.img = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            picker.levels[i] = Add<Image>("level" + (i + 1), null, i == 0);
            picker.img[i] = Add<Image>("image" + (i + 1), null, i == 0);
        }
        picker.loadImage = Add<Image>("loadImage", null, false);
        picker.locked = Add<Image>("locked", null, false);
        picker.lockDialog = Add<Image>("lockDialog", null, false);
        Button("OK", picker.lockOkBtn, picker.lockDialog);
        picker.levelCompletion = Add<Image>("levelCompletion", null, false);
        picker.leftbtn = Button("left", picker.left);
        picker.rightbtn = Button("right", picker.right);
        picker.selectbtn = Button("select", picker.okey);
        var menu = Create("MainMenu").AddComponent<MainMenu>();
        picker.backbtn = menu.backbtn = Button("back", menu.home);
    }

    static void Level()
    {
        // The touch panel comes first, so its Start turns touch off before MainMenu's Start runs.
        var camera = Add<Camera>("camera");
        var touch = Add<TouchInput>("TouchPanel");
        touch.cam = camera;
        var menu = Create("MainMenu").AddComponent<MainMenu>();
        var manager = Create("LevelManager").AddComponent<LevelManager>();
        // The chained assignments here and below hand the same object to MainMenu and
        // LevelManager.
        menu.touchPanel = manager.touchpanel = touch.gameObject;

        // The objectives screen starts active with next and home under it. The other dialogues
        // start inactive, which hides their buttons.
        menu.objectivesScreen = Add<Image>("objectives");
        Button("next", menu.next, menu.objectivesScreen);
        menu.backbtn = Button("home", menu.home, menu.objectivesScreen);
        menu.pausebtn = manager.pausebtn = Button("pause", menu.pause);
        menu.pauseDialogue = Add<Image>("pauseDialogue", null, false);
        Button("resume", menu.resume, menu.pauseDialogue);
        Button("restart", menu.restart, menu.pauseDialogue);
        Button("back", menu.back, menu.pauseDialogue);
        menu.gameOver = manager.gameOver = Add<Image>("gameOver", null, false);
        Button("OnGameOverrestart", menu.OnGameOverrestart, menu.gameOver);
        Button("OnGameOverback", menu.OnGameOverback, menu.gameOver);
        // Made without a listener so that RestartGame can first be added to the button's own
        // object. Its restart then becomes retry's only listener.
        var retry = Button("retry", null, menu.gameOver).gameObject.AddComponent<RestartGame>();
        retry.GetComponent<Button>().onClick.AddListener(retry.restart);
        menu.levelCompletion = manager.LevelComplete = Add<Image>("levelComplete", null, false);
        Button("ok", menu.ok, menu.levelCompletion);
        Button("onCompletionrestart", menu.onCompletionrestart, menu.levelCompletion);
        Button("onCompletionhome", menu.onCompletionhome, menu.levelCompletion);
        menu.reviewImage = Add<Image>("reviewPrompt", null, false);
        Button("review", menu.review, menu.reviewImage);
        Button("no", menu.no, menu.reviewImage);
        menu.reviewBtn = Button("reviewBtn", menu.ObjectiveReview);
        menu.objectiveImg = Add<Image>("objectiveImg", null, false);
        Button("close", menu.close, menu.objectiveImg);
        menu.loadImage = Add<Image>("loadImage", null, false);
        manager.removeAds = Create("removeAds", null, false);

        // The shooting itself is not part of these scripts.
        menu.fire = manager.fire = Button("fire", null);
        menu.zoom = manager.zoom = Button("zoom", null);
        // ZoomView sits on the zoom button's object and shares the touch panel's camera. The scope
        // starts hidden, while white, red and rifle start shown.
        var zoom = menu.zoom.gameObject.AddComponent<ZoomView>();
        menu.zoom.onClick.AddListener(zoom.zoom);
        zoom.cam = camera;
        zoom.rifle = Create("rifle");
        zoom.zoomImage = Create("scope", null, false);
        zoom.white = Create("white");
        zoom.red = Create("red");

        var points = Create("points");
        // UpdatePoints is given the Text on its own object. remainingBullets gets no field here,
        // and its Text is on the same object.
        points.AddComponent<UpdatePoints>().updatePoints = points.AddComponent<Text>();
        var bullets = Create("bullets");
        bullets.AddComponent<Text>();
        bullets.AddComponent<remainingBullets>();

        Path("circularPath", "bird1", true, 0);
        Path("openPath", "bird2", false, 40);
    }

    // Four nodes on the corners of a square, and a bird ten units before the first.
    static void Path(string name, string birdName, bool circular, float x)
    {
        // Nodes become the path's children in creation order, because each Create with the path as
        // parent appends to its children.
        var path = Create(name).AddComponent<PathWay>();
        path.isCircular = circular;
        for (int i = 0; i < 4; i++)
            Create(name + (i + 1), path).transform.position = new Vector3(x + (i + 1) / 2 % 2 * 20, 5, i / 2 * 20);
        var bird = Create(birdName).AddComponent<Way_Points>();
        bird.path = path;
        bird.objectToMoveTowards = path.transform.children[0];
        bird.isCustomStart = true;
        bird.speed = 30;
        bird.turnSpeed = 60;
        bird.transform.position = new Vector3(x - 10, 5, 0);
    }
}
