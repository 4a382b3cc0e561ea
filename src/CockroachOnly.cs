/*
 * Makes a hidden clickable sprite that shows on hover and, when clicked, plays a failure clip
 * through the SceneMaster's video player, pausing the scene while it plays and then loading
 * MainScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

//This script attached to CockRoach
public class CockroachOnly : MonoBehaviour
{
    public VideoClip failAnim;
    SpriteRenderer mSprite;
    VideoPlayer mVidPlayer;
    SceneMaster sceneMaster;

    // Start is called on create
    void Start()
    {
        sceneMaster = FindObjectOfType<SceneMaster>();
        mSprite = gameObject.GetComponent<SpriteRenderer>();
        mVidPlayer = sceneMaster.GetComponent<VideoPlayer>();
        // Alpha zero keeps the sprite invisible until the pointer is over it.
        mSprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    // event on mouse hovering
    void OnMouseOver()
    {
        mSprite.color = Color.white;
    }

    // event on mouse exit
    private void OnMouseExit()
    {
        mSprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    // event on mouse clicked
    private void OnMouseDown()
    {
        // The coroutine runs on the SceneMaster so it keeps going when pausing deactivates this
        // object's root.
        sceneMaster.StartCoroutine(PlayAnim());
    }

    IEnumerator PlayAnim()
    {
        mVidPlayer.clip = failAnim;
        mVidPlayer.Play();
        // Pausing waits until playback has actually begun.
        yield return new WaitUntil(() => mVidPlayer.isPlaying);
        sceneMaster.PauseGame(true);
        mVidPlayer.renderMode = VideoRenderMode.CameraNearPlane;

        yield return new WaitUntil(() => !mVidPlayer.isPlaying);
        SceneManager.LoadScene("MainScene");

        mVidPlayer.renderMode = VideoRenderMode.APIOnly;
        sceneMaster.PauseGame(false);
    }
}
