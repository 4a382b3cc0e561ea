using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each job played as the example plays it, from a fresh MainScene
public class GameTests
{
    public GameTests() => Game.Start();

    static string Scene => SceneManager.GetActiveScene().name;
    static bool Music => Object.FindObjectOfType<CrossScenes>().GetComponent<AudioSource>().isPlaying;
    static VideoPlayer Manager => GameObject.Find("Manager").GetComponent<VideoPlayer>();
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static bool Shown(string name) => Get<SpriteRenderer>(name).color.a > 0;

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Game.Do("wait 1");
    }

    static void Find(params string[] names)
    {
        foreach (string name in names)
        {
            Game.Do("hover " + name);
            Game.Do("click");
            Game.Do("wait 40");
        }
    }

    static void AssertPaused(bool paused)
    {
        Assert.Equal(!paused, GameObject.Find("Neko") != null);
        Assert.Equal(!paused, Music);
        Assert.Equal(!paused, Cursor.visible);
        Assert.Equal(paused ? CursorLockMode.Locked : CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void NewGameLoadsThePrelude()
    {
        Game.Do("newgame");
        Assert.Equal("VidPrelude", Scene);
    }

    [Fact]
    public void PreludePlaysThenLevelOne()
    {
        Game.Do("newgame");
        RenderTexture texture = Get<VideoPlayer>("Prelude").targetTexture;
        Assert.Same(texture, Get<RawImage>("Prelude").texture);
        Assert.Equal((Screen.width, Screen.height), (texture.width, texture.height));
        Assert.False(Music);
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Game.Do("wait 40");
        Assert.Equal("Level_1", Scene);
        AssertPaused(false);
    }

    [Fact]
    public void ContinueLoadsTheLevelReached()
    {
        Load("Level_3");
        Game.Do("back");
        Game.Do("continue");
        Assert.Equal("Level_3", Scene);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Game.Do("quit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void CrossScenesSetsUpAndOutlivesLoads()
    {
        Assert.Equal((1920, 1080, FullScreenMode.FullScreenWindow), (Screen.width, Screen.height, Screen.fullScreenMode));
        CrossScenes cross = Object.FindObjectOfType<CrossScenes>();
        Assert.Same(cross.kunKunBug, Cursor.texture);
        Assert.True(Music);
        Load("Level_1");
        Game.Do("back");
        Assert.Same(cross, Assert.Single(Object.FindObjectsOfType<CrossScenes>()));
        Assert.Equal(1, cross.curSceneIdx);
    }

    [Fact]
    public void FoundObjectPlaysItsClipWithTheGamePaused()
    {
        Load("Level_1");
        Game.Do("hover Cup");
        Assert.True(Shown("Cup"));
        Game.Do("leave");
        Assert.False(Shown("Cup"));
        Game.Do("hover Cup");
        Game.Do("click");
        Assert.Null(GameObject.Find("Cup"));
        Assert.Equal(("cup", true, VideoRenderMode.CameraNearPlane), (Manager.clip.name, Manager.isPlaying, Manager.renderMode));
        AssertPaused(true);
        Game.Do("wait 40");
        AssertPaused(false);
        Assert.Equal(VideoRenderMode.APIOnly, Manager.renderMode);
    }

    [Fact]
    public void ObjectWaitsForItsDependencies()
    {
        Load("Level_1");
        Game.Do("hover Box");
        Game.Do("click");
        Assert.False(Shown("Box"));
        Find("Cup");
        Game.Do("hover Box");
        Assert.True(Shown("Box"));
        Game.Do("click");
        Assert.Null(GameObject.Find("Box"));
    }

    [Fact]
    public void NoVideoInteraLeavesItsSprite()
    {
        Load("Level_1");
        Transform note = GameObject.Find("Note").transform;
        note.position = new Vector3(1, 2, 0);
        note.localScale = new Vector3(3, 3, 1);
        Sprite sprite = note.GetComponent<SpriteRenderer>().sprite;
        Find("Note");
        SpriteRenderer focus = Object.FindObjectsOfType<SpriteRenderer>()[^1];
        Assert.Equal((sprite, Color.white), (focus.sprite, focus.color));
        Assert.Equal((note.position, note.localScale), (focus.transform.position, focus.transform.localScale));
        Assert.Null(Manager.clip);
    }

    [Fact]
    public void LastObjectLoadsTheNextLevel()
    {
        Load("Level_1");
        Find("Cup", "Box");
        Game.Do("hover Note");
        Game.Do("click");
        Assert.Equal("Level_2", Scene);
        Load("Level_4");
        Find("Note", "Cup");
        Game.Do("hover Box");
        Game.Do("click");
        Game.Do("wait 20");
        Assert.Equal("Level_4", Scene);
        Game.Do("wait 20");
        Assert.Equal("MainScene", Scene);
        Assert.Equal(0, Object.FindObjectOfType<CrossScenes>().curSceneIdx);
    }

    [Fact]
    public void NekoFailsOnTheThirdMeow()
    {
        Load("Level_1");
        Game.Do("hover Neko");
        Assert.True(Shown("Neko"));
        Game.Do("click");
        Game.Do("wait 1");
        Assert.False(Shown("Neko"));
        Find("Cup");
        Game.Do("hover Neko");
        Game.Do("click");
        Game.Do("wait 25");
        Game.Do("click");
        Game.Do("wait 25");
        Assert.False(Manager.isPlaying);
        Game.Do("click");
        Game.Do("wait 25");
        Assert.Equal("nekoFail", Manager.clip.name);
        AssertPaused(true);
        Game.Do("wait 40");
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void CockroachPlaysItsWholeClipThenTheMenu()
    {
        Load("Level_1");
        Game.Do("hover Cockroach");
        Assert.True(Shown("Cockroach"));
        Game.Do("leave");
        Assert.False(Shown("Cockroach"));
        Game.Do("hover Cockroach");
        Game.Do("click");
        Assert.Equal(("cockroach", true), (Manager.clip.name, Manager.isPlaying));
        AssertPaused(true);
        Game.Do("wait 25");
        Assert.Equal("Level_1", Scene);
        Game.Do("wait 10");
        Assert.Equal("MainScene", Scene);
        Assert.Equal((true, true, CursorLockMode.None), (Music, Cursor.visible, Cursor.lockState));
    }

    [Fact]
    public void SettlementPlaysTheChoiceThenTheMenu()
    {
        Load("Level_4");
        Game.Do("accept");
        Assert.Equal("accept", Manager.clip.name);
        Game.Do("wait 40");
        Assert.Equal("MainScene", Scene);
        Load("Level_4");
        Game.Do("refuse");
        Assert.Equal("refuse", Manager.clip.name);
        Load("Level_4");
        Get<SettlementHandle>("Settlement").acceptClip = null;
        Game.Do("accept");
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void BackToTheMenuKeepsTheLevelReached()
    {
        Load("Level_2");
        Game.Do("back");
        Assert.Equal("MainScene", Scene);
        Assert.Equal(2, Object.FindObjectOfType<CrossScenes>().curSceneIdx);
    }

    [Fact]
    public void ButtonPanelFitsTheScreen()
    {
        Load("MainScene");
        GridLayoutGroup grid = Get<GridLayoutGroup>("ButtonPanel");
        Assert.Equal(new Vector2(1920 * 0.26f, 1080 * 0.19f), grid.cellSize);
        Assert.Equal(new Vector2(0, 1080 * 0.002f), grid.spacing);
    }
}
