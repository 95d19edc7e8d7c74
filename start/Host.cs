// The start: the host's part that Unity plays for the game. It builds each scene's objects when
// the scripts load it, runs frames of 0.02 s on a 1080 x 1920 screen, and plays the commands read
// from standard input, one a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    public static void Main()
    {
        Start();
        Play(Console.In);
    }

    public static void Start()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Time.unscaledDeltaTime = 0.02f;
        Engine.buildScene = Build;
        Engine.Load(0);
    }

    public static void Play(TextReader commands)
    {
        string line;
        while (!Application.hasQuit && (line = commands.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "wait":
                    for (int frames = (int)Math.Round(Number(words[1]) / Time.unscaledDeltaTime); frames > 0 && !Application.hasQuit; frames--) Engine.Frame();
                    break;
                case "key":
                    Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                    Engine.Frame();
                    Input.keys.Clear();
                    break;
                case "touch":
                    Input.touches.Add(new Touch { position = new Vector2(Number(words[1]), Number(words[2])) });
                    Engine.Frame();
                    Input.touches.Clear();
                    break;
                case "click":
                    Engine.Frame(() => Click(words[1]));
                    break;
                case "hit":
                    Engine.Frame(() => Hit(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line + " (wait SECONDS, key NAME, touch X Y, click METHOD, hit NAME, show)");
                    break;
            }
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>A button click: the scene's script with that public method is sent it.</summary>
    static void Click(string method)
    {
        MonoBehaviour script = Scripts().FirstOrDefault(found =>
            found.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null) Console.WriteLine("no button here does " + method);
        else script.gameObject.SendMessage(method);
    }

    /// <summary>The current car collides with the object of that name, or else of that tag.</summary>
    static void Hit(string name)
    {
        GameObject car = Scene().LastOrDefault(found => found.GetComponent<CarAnimations>() != null);
        GameObject other = GameObject.Find(name) ?? GameObject.FindGameObjectsWithTag(name).FirstOrDefault();
        if (car == null || other == null) Console.WriteLine("nothing here to hit " + name);
        else car.SendMessage("OnCollisionEnter", new Collision(other));
    }

    static GameObject[] Scene()
    {
        return Engine.objects.Where(found => found.activeInHierarchy).ToArray();
    }

    static MonoBehaviour[] Scripts()
    {
        return Scene().SelectMany(found => found.GetComponents<MonoBehaviour>()).ToArray();
    }

    /// <summary>
    /// The scene, then what a player would see of each active object, the objects that are
    /// hidden, and the saved preferences.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("in scene " + Application.loadedLevel);
        foreach (GameObject found in Scene())
        {
            var seen = new List<string>();
            if (found.GetComponent<MoveForward>() != null || found.GetComponent<MainMenuCarMove>() != null) seen.Add("at " + found.transform.position);
            if (found.GetComponent<Text>() is Text text) seen.Add("\"" + text.text + "\"");
            if (found.GetComponent<CanvasGroup>() is CanvasGroup group) seen.Add("alpha " + group.alpha);
            if (found.GetComponent<Image>() is Image image) seen.Add("image " + OnOff(image.enabled) + Label(image.sprite));
            if (found.GetComponent<Animator>() is Animator animator) seen.Add("animator " + OnOff(animator.enabled));
            if (found.GetComponent<Animation>() is Animation animation && animation.played != null) seen.Add("played " + animation.played);
            if (found.GetComponent<AudioSource>() is AudioSource audio) seen.Add("audio " + OnOff(audio.enabled) + Label(audio.clip) + (audio.isPlaying ? " playing" : ""));
            if (found.GetComponent<MeshRenderer>() is MeshRenderer renderer) seen.Add("renderer " + OnOff(renderer.enabled));
            if (seen.Count > 0) Console.WriteLine("  " + found.name + ": " + string.Join(", ", seen));
        }
        Console.WriteLine("  hidden: " + string.Join(", ", Engine.objects.Where(found => !found.activeSelf).Select(found => found.name)));
        Console.WriteLine("  saved: " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : ""));
    }

    static string OnOff(bool on)
    {
        return on ? "on" : "off";
    }

    /// <summary>A blank sprite or clip, named by the script field that holds it.</summary>
    static string Label(Object asset)
    {
        if (asset == null) return "";
        FieldInfo field = Scripts().SelectMany(script => script.GetType().GetFields().Where(found => found.GetValue(script) == asset)).FirstOrDefault();
        return " " + (field == null ? "blank" : field.Name);
    }

    static GameObject Add(string name, Transform parent = null, string tag = "Untagged")
    {
        var added = new GameObject(name) { tag = tag };
        if (parent != null) added.transform.SetParent(parent);
        return added;
    }

    /// <summary>The objects of scene n, with the names, tags, components and fields that the scripts look up.</summary>
    static void Build(int scene)
    {
        switch (scene)
        {
            case 0:
                Add("Splash").AddComponent<SplashSceneScript>();
                break;
            case 1:
                GameObject menu = Add("MainMenu");
                menu.AddComponent<AudioSource>();
                var menuScript = menu.AddComponent<MainMenuScript>();
                menuScript.btnsound_img = new Sprite();
                menuScript.btnsound_imgoff = new Sprite();
                GameObject subtitle = Add("subtitle");
                subtitle.AddComponent<CanvasGroup>().alpha = 0;
                subtitle.AddComponent<Animator>().enabled = false;
                foreach (string panel in new[] { "ModePanel", "QuitPanel", "MainPlay", "MainPanel" }) Add(panel);
                GameObject sound = Add("Sound");
                sound.AddComponent<Image>();
                menuScript.btnsound = sound.AddComponent<Button>();
                sound.AddComponent<Animator>().enabled = false;
                Add("HighScore").AddComponent<Animator>().enabled = false;
                Buttons();
                Add("MenuCar").AddComponent<MainMenuCarMove>().transform.position = new Vector3(295, -1.7f, 28);
                break;
            case 2:
                BuildGame();
                break;
            case 3:
                Add("PauseMenu").AddComponent<GamePauseMenu>();
                Buttons();
                break;
            case 4:
                var gameOver = Add("GameOverMenu").AddComponent<GameOverMenu>();
                gameOver.gamestatusimg = Add("GameStatus").AddComponent<Image>();
                gameOver.gamestatusimg.sprite = new Sprite();
                gameOver.TimeOverimg = new Sprite();
                foreach (string text in new[] { "HighScoreGameOver", "YourScoreGameOver", "GameOverReason" }) Add(text).AddComponent<Text>();
                Buttons();
                break;
            case 5:
                Add("Tutorial").AddComponent<Tutorial>().okbtn = Add("OK").AddComponent<Button>();
                break;
            case 6:
                Add("LoadingBar").AddComponent<LoadingBar>();
                break;
        }
    }

    /// <summary>The scene's buttons: a changeScene with the click sound.</summary>
    static void Buttons()
    {
        GameObject buttons = Add("Buttons");
        buttons.AddComponent<AudioSource>().enabled = false;
        buttons.AddComponent<changeScene>();
    }

    /// <summary>
    /// The game scene, with the car and area prefabs outside it. Each prefab has a twin, so that
    /// a car's NextCar and Area are another prefab and not the car's own copy.
    /// </summary>
    static void BuildGame()
    {
        GameObject camera = Add("Main Camera");
        camera.AddComponent<Animation>();
        Camera mainCamera = camera.AddComponent<Camera>();
        Add("Clock").AddComponent<Image>().enabled = false;
        Add("BeepSound").AddComponent<AudioSource>();
        Add("AllGameShadow");
        foreach (string text in new[] { "HighScore", "Score", "Time" }) Add(text).AddComponent<Text>();
        foreach (string help in new[] { "leftHelp", "leftHelp1" }) Add(help).AddComponent<CanvasGroup>().alpha = 0;
        Add("TutorialCollider");
        Add("TutorialCollider2");
        GameObject areaPosition = Add("AreaPosition");
        Buttons();
        var clips = Enumerable.Range(0, 6).Select(clip => new AudioClip()).ToArray();
        var cars = new List<CarAnimations>();
        Area(cars);
        GameObject[] areas = { Engine.Prefab(Area(cars)), Engine.Prefab(Area(cars)) };
        GameObject[] prefabs = { Engine.Prefab(Car(null, cars)), Engine.Prefab(Car(null, cars)) };
        foreach (CarAnimations car in cars)
        {
            car.NextCar = car.CarBody == prefabs[0] ? prefabs[1] : prefabs[0];
            car.Area = car.CarBody.transform.parent?.gameObject == areas[0] ? areas[1] : areas[0];
            car.AreaPosition = areaPosition;
            car.MainCamera = mainCamera;
            car.Skidaudio1 = clips[0];
            car.Skidaudio2 = clips[1];
            car.Skidaudio3 = clips[2];
            car.coin = clips[3];
            car.policeSiren = clips[4];
            car.CollideAudio = clips[5];
        }
    }

    /// <summary>An area: its bays and checkpoints, pickups, tagged objects and its own car.</summary>
    static GameObject Area(List<CarAnimations> cars)
    {
        GameObject area = Add("Area");
        foreach (int bay in Enumerable.Range(1, 8))
        {
            Add("wall" + bay, area.transform);
            Add("cp" + bay, area.transform);
        }
        foreach (string pickup in new[] { "ClockPickup", "Clockpickup1" }) Add(pickup, area.transform);
        foreach (string tag in new[] { "emptyPlace", "sidecar", "checkpoint", "Pedcube", "BusCube" }) Add(tag, area.transform, tag);
        Add("parkingMark", area.transform, "parkingMark").AddComponent<Animator>().enabled = false;
        foreach (string tag in new[] { "PedBend", "PedSign", "BusBend", "BusSign" }) Add(tag, area.transform, tag).AddComponent<MeshRenderer>();
        Car(area.transform, cars);
        return area;
    }

    /// <summary>
    /// A car: the body drives (MoveForward, the engine sound, the skid marks), and its child
    /// "Car_1" turns (CarAnimations, the turn animation, the effect sounds), as the scripts
    /// address CarBody's audio apart from their own. A copy keeps the child's name.
    /// </summary>
    static GameObject Car(Transform area, List<CarAnimations> cars)
    {
        GameObject body = Add("CarBody", area);
        body.AddComponent<AudioSource>();
        var move = body.AddComponent<MoveForward>();
        move.rendRR = Add("SkidMarkRR", body.transform);
        move.rendRL = Add("SkidMarkRL", body.transform);
        move.rendFR = Add("SkidMarkFR", body.transform);
        move.rendFL = Add("SkidMarkFL", body.transform);
        GameObject car = Add("Car_1", body.transform);
        car.AddComponent<AudioSource>().enabled = false;
        car.AddComponent<Animation>();
        var drive = car.AddComponent<CarAnimations>();
        drive.CarBody = body;
        cars.Add(drive);
        return body;
    }
}
