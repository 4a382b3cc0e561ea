using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

//Attached to gameobject manager
public class SceneMaster : MonoBehaviour
{
    //variables
    VideoPlayer mVideoPlayer;
    Camera mainCamera;
    CrossScenes mCrossScenes;
    InteractObj[] mActiveInteracts;
    int mActiveInteractsNum;
    public int activeInteractsNum { get { return mActiveInteractsNum; } }

    void Awake()
    {
        //initlize curSceneIdx
        mCrossScenes = FindObjectOfType<CrossScenes>();
        string active_scene_name = SceneManager.GetActiveScene().name;
        // Takes the level from the last character of the scene name, e.g. "Level_3" gives 3; this
        // only works for single-digit names.
        mCrossScenes.SetCurSceneIdxOnNewScene(active_scene_name[active_scene_name.Length - 1] - '0');

        //get main camera
        mainCamera = Camera.main;
        //initlize videoplayer
        mVideoPlayer = gameObject.GetComponent<VideoPlayer>();
        mVideoPlayer.targetCamera = mainCamera;

        // Counted once on load; each destroyed interact decrements it through OnInteractDead.
        mActiveInteracts = FindObjectsOfType<InteractObj>();
        mActiveInteractsNum = mActiveInteracts.Length;
    }

    public void OnQuitScene()
    {
        SceneManager.LoadScene("MainScene");
    }

    public void OnInteractDead() { mActiveInteractsNum--; }

    public void PlayAnimation(VideoClip anim)
    {
        if (anim)
        {
            mVideoPlayer.clip = anim;
            StartCoroutine(PlayAnim(false));
        }
        else if (mActiveInteractsNum == 0)
        {
            //cross scene load not in coroutine
            mCrossScenes.LoadNextScene();
        }
    }

    public void PlayAnimationNeko(VideoClip anim)
    {
        // Zeroing the count makes PlayAnim go to MainScene once the video ends.
        mActiveInteractsNum = 0;
        if (anim)
        {
            mVideoPlayer.clip = anim;
            StartCoroutine(PlayAnim(true));
        }
        else
        {
            SceneManager.LoadScene("MainScene");
        }
    }

    IEnumerator PlayAnim(bool is_neko)
    {
        mVideoPlayer.Play();

        //Wait until vidplayer on play;
        yield return new WaitUntil(() => mVideoPlayer.isPlaying);
        //Pause the game, cross scene objects are paused in PauseGame too
        PauseGame(true);

        // The video is drawn over the camera only while the scene is paused.
        mVideoPlayer.renderMode = VideoRenderMode.CameraNearPlane;
        //Wait until vidplayer end;
        yield return new WaitUntil(() => !mVideoPlayer.isPlaying);

        //Since a normal interact is playing, and it is the last interact, we game to next scene
        if (mActiveInteractsNum == 0)
        {
            if (is_neko)
            {
                SceneManager.LoadScene("MainScene");
            }
            else
            {
                mCrossScenes.LoadNextScene();
            }
        }

        //if is normal intereact, we continue game nomally
        mVideoPlayer.renderMode = VideoRenderMode.APIOnly;
        //Continue Game
        PauseGame(false);
    }

    public void PauseGame(bool if_pause)
    {
        // Scene objects are paused first, then the music and other cross-scene objects.
        PauseSceneObjects(if_pause);
        //Pause Cross Scene objects
        mCrossScenes.PauseCrossSceneObjs(if_pause);
    }

    //Enable configuration on main scene,
    //This function avoid the Ui element ray cast on main camera 
    //Which caused huge num of bugs
    void PauseSceneObjects(bool if_pause)
    {
        Scene active_scene = SceneManager.GetActiveScene();

        foreach (GameObject go in active_scene.GetRootGameObjects())
        {
            // This object and the camera stay active so the coroutine keeps running and the video
            // stays visible.
            if (go != gameObject && go != mainCamera.gameObject)
            {
                go.SetActive(!if_pause);
            }
        }

        //Hmmm seems my player iteractable, so we will disable player here
        PauseCursor(if_pause);
    }

    void PauseCursor(bool if_pause)
    {
        if (if_pause)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible =false;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }
}
