// The start: does the engine's part on the stand-in engine: the scenes of the build, the mouse and the buttons.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Game
{
    static GameObject mHovered;

    static void Main()
    {
        Start();
        Show();
        string line;
        while (Application.isPlaying && (line = System.Console.ReadLine()) != null)
        {
            Do(line);
            Show();
        }
    }

    //a fresh player on MainScene
    public static void Start()
    {
        mHovered = null;
        FillScenes();
        PlayerLoop.Start("MainScene");
    }

    //one typed command, then its frames
    public static void Do(string line)
    {
        string[] words = line.Split(' ');
        string arg = words.Length > 1 ? words[1] : "";
        int frames = 1;
        switch (words[0])
        {
            case "hover":
                GameObject target = GameObject.Find(arg);
                if (!target)
                {
                    System.Console.WriteLine("No active object " + arg);
                    return;
                }
                mHovered?.SendMessage("OnMouseExit");
                mHovered = target;
                target.SendMessage("OnMouseEnter");
                break;
            case "leave":
                mHovered?.SendMessage("OnMouseExit");
                mHovered = null;
                break;
            case "click": mHovered?.SendMessage("OnMouseDown"); break;
            case "newgame": Press<ManageMain>(m => m.OnNewGame()); break;
            case "continue": Press<ManageMain>(m => m.OnContinueGame()); break;
            case "quit": Press<ManageMain>(m => m.OnQuitGame()); break;
            case "back": Press<SceneMaster>(m => m.OnQuitScene()); break;
            case "accept": Press<SettlementHandle>(s => s.OnButtonClicked(true)); break;
            case "refuse": Press<SettlementHandle>(s => s.OnButtonClicked(false)); break;
            case "wait" when int.TryParse(arg, out frames): break;
            default:
                System.Console.WriteLine("Unknown command " + line);
                return;
        }
        for (int i = 0; i < frames; i++)
        {
            mHovered?.SendMessage("OnMouseOver");
            PlayerLoop.Frame();
        }
    }

    //a UI button of the active scene
    static void Press<T>(System.Action<T> press) where T : Object
    {
        T script = Object.FindObjectOfType<T>();
        if (script)
        {
            press(script);
        }
        else
        {
            System.Console.WriteLine("No such button here");
        }
    }

    //what the screen shows
    static void Show()
    {
        AudioSource music = Object.FindObjectOfType<CrossScenes>()?.GetComponent<AudioSource>();
        VideoPlayer video = Object.FindObjectsOfType<VideoPlayer>(true).FirstOrDefault(v => v.isPlaying);
        System.Console.WriteLine(SceneManager.GetActiveScene().name + ": music " + (music && music.isPlaying ? "on" : "off")
            + ", video " + (video ? video.clip.name : "none") + ", cursor " + (Cursor.visible ? "shown" : "hidden"));
        foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            System.Console.WriteLine("  " + go.name + (go.activeSelf ? " active" : " inactive") + (sprite ? sprite.color.a > 0 ? ", shown" : ", hidden" : ""));
        }
    }

    //the scenes of the build, with the objects and fields that the scripts expect
    public static void FillScenes()
    {
        SceneManager.scenes["MainScene"] = () =>
        {
            new GameObject { name = "Main Camera" }.AddComponent<Camera>();
            if (!Object.FindObjectOfType<CrossScenes>())
            {
                GameObject game = new GameObject { name = "CrossScenes" };
                game.AddComponent<CrossScenes>().kunKunBug = new Texture2D { name = "kunKunBug" };
                AudioSource music = game.AddComponent<AudioSource>();
                music.clip = new AudioClip { name = "music", frames = 300 };
                music.loop = true;
            }
            new GameObject { name = "Menu" }.AddComponent<ManageMain>();
            GameObject panel = new GameObject { name = "ButtonPanel" };
            panel.AddComponent<GridLayoutGroup>();
            panel.AddComponent<AdjustButtonPanel>();
        };
        SceneManager.scenes["VidPrelude"] = () =>
        {
            new GameObject { name = "Main Camera" }.AddComponent<Camera>();
            GameObject prelude = new GameObject { name = "Prelude" };
            prelude.AddComponent<VideoPlayer>().clip = Clip("prelude");
            prelude.AddComponent<RawImage>();
            prelude.AddComponent<ManageVid>();
        };
        for (int n = 1; n <= 4; n++)
        {
            SceneManager.scenes["Level_" + n] = Level;
        }
    }

    static void Level()
    {
        new GameObject { name = "Main Camera" }.AddComponent<Camera>();
        GameObject manager = new GameObject { name = "Manager" };
        manager.AddComponent<VideoPlayer>();
        manager.AddComponent<SceneMaster>();

        InteractObj cup = Spot<InteractObj>("Cup");
        cup.anim = Clip("cup");
        InteractObj box = Spot<InteractObj>("Box");
        box.anim = Clip("box");
        box.clickDependencies = new[] { cup };
        Spot<NoVideoIntera>("Note");

        NekoOnly neko = Spot<NekoOnly>("Neko");
        neko.nekoFailAnim = Clip("nekoFail");
        AudioSource meow = neko.gameObject.AddComponent<AudioSource>();
        meow.clip = new AudioClip { name = "meow", frames = 20 };
        meow.playOnAwake = false;

        Spot<CockroachOnly>("Cockroach").failAnim = Clip("cockroach");

        if (SceneManager.GetActiveScene().name == "Level_4")
        {
            GameObject settlement = new GameObject { name = "Settlement" };
            settlement.AddComponent<VideoPlayer>();
            SettlementHandle handle = settlement.AddComponent<SettlementHandle>();
            handle.acceptClip = Clip("accept");
            handle.refuseClip = Clip("refuse");
        }
    }

    //an object that the mouse finds, with its blank sprite
    static T Spot<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject { name = name };
        go.AddComponent<SpriteRenderer>().sprite = new Sprite();
        T script = go.AddComponent<T>();
        if (script is InteractObj found)
        {
            found.clickDependencies = new InteractObj[0];
        }
        return script;
    }

    //blank placeholder video
    static VideoClip Clip(string name) => new VideoClip { name = name, frames = 30 };
}
