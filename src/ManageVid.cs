using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Handles Video Clip
public class ManageVid : MonoBehaviour
{
    //Render Texture
    private RenderTexture rt;
    //refence to VidPlayer
    VideoPlayer mVidPlayer;
    //refence to CrossScenes
    CrossScenes mCrossScenes;

    //Video start
    public void Start()
    {
        //Dearm player
        Cursor.lockState = CursorLockMode.Locked;
        // Cursor stays locked and hidden for the whole video and is released in LoadNextScene.
        Cursor.visible = false;

        if (!rt)
        {
            // Screen-sized render texture with a 32-bit depth buffer; the player draws into it and
            // the RawImage shows it.
            rt = new RenderTexture(Screen.width, Screen.height, 32);
        }
        mVidPlayer = gameObject.GetComponent<VideoPlayer>();
        RawImage raw_image = gameObject.GetComponent<RawImage>();

        mVidPlayer.targetTexture = rt;
        raw_image.texture = rt;

        mCrossScenes = FindObjectOfType<CrossScenes>();

        StartCoroutine(LoadNextScene());
    }

    //Started after Vid on play
    IEnumerator LoadNextScene()
    {
        //Wait until videoPlayer isPlaying
        yield return new WaitUntil(() => mVidPlayer.isPlaying);
        //stop music
        mCrossScenes.PauseCrossSceneObjs(true);

        //Wait until videoPlayer not isPlaying
        yield return new WaitUntil(() => !mVidPlayer.isPlaying);
        // Music resumes before leaving, since it was paused only for the video.
        mCrossScenes.PauseCrossSceneObjs(false);
        //load first level scene
        SceneManager.LoadScene("Scenes/Level_1");

        //Release cursor
        Cursor.lockState = CursorLockMode.None;
        // The scene load completes later, so this still runs and frees the cursor.
        Cursor.visible = true;
    }
}
