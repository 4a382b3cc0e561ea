using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class CrossScenes : MonoBehaviour
{
    public string sceneNamePrefix = "Level_";
    public int sceneNum = 4;

    public Texture2D kunKunBug;

    private AudioSource mMainMusic;

    //if current scene idx == 0, it means current scene is ManScene;
    //or it means current level is (curSceneIdx+1)
    public int curSceneIdx;

    void Start()
    {
        // Forces 1080p, so the screen-relative sizes elsewhere follow this resolution.
        Screen.SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);

        // Kept across scene loads so the music and curSceneIdx survive level changes.
        DontDestroyOnLoad(this.gameObject);
        mMainMusic = GetComponent<AudioSource>();

        Cursor.SetCursor(kunKunBug, Vector2.zero, CursorMode.ForceSoftware);
    }

    //Called onPlayCG, Assume all objects cross scene are in CrossScenes 
    public void PauseCrossSceneObjs(bool is_pause)
    {
        if (is_pause)
        {
            mMainMusic.Pause();
        }
        else
        {
            mMainMusic.Play();
        }
    }

    //Called from SceneMaster
    public void LoadNextScene()
    {
        // Index 0 (main scene) loads nothing; with sceneNum 4, index 2 loads "Level_3", and index
        // 4 or above resets to 0 and returns to MainScene.
        if (0 < curSceneIdx && curSceneIdx < sceneNum)
        {
            SceneManager.LoadScene(sceneNamePrefix + (curSceneIdx + 1));
        }
        else if (curSceneIdx >= sceneNum)
        {
            curSceneIdx = 0;
            SceneManager.LoadScene("MainScene");
        }
    }

    //Called from SceneMaster
    public void SetCurSceneIdxOnNewScene(int new_idx)
    {
        curSceneIdx = new_idx;
    }
}
