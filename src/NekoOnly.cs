/*
 * Hidden clickable sprite that shows on hover and plays its own sound on click; after three
 * complete plays it has the SceneMaster play a failure clip and then return to MainScene. A flag
 * set while the sound plays hides the sprite and ignores clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

//This script attached to Neko
public class NekoOnly : MonoBehaviour
{
    public VideoClip nekoFailAnim;
    SpriteRenderer mSprite;
    AudioSource mNekoAudio;

    SceneMaster sceneMaster;
    bool isPlaying;

    int continueClick;
    VideoPlayer vidPlayer;
    // Start is called on create
    void Start()
    {
        isPlaying = false;

        sceneMaster = FindObjectOfType<SceneMaster>();
        mSprite = GetComponent<SpriteRenderer>();
        mNekoAudio = GetComponent<AudioSource>();
        mSprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        continueClick = 0;
        vidPlayer = GetComponent<VideoPlayer>();
    }

    // event on mouse hovering
    void OnMouseOver()
    {
        if (!isPlaying)
        {
            mSprite.color = Color.white;
        }
        else 
        {
            mSprite.color = new Color(1.0f,1.0f, 1.0f, 0.0f);
        }
    }

    // event on mouse exit
    private void OnMouseExit()
    {
        mSprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    // event on mouse clicked
    private void OnMouseDown()
    {
        if (!isPlaying)
        {
            mNekoAudio.Play();
            sceneMaster.StartCoroutine(NekoAudioLock());
        }
    }

    IEnumerator NekoAudioLock()
    {
        yield return new WaitUntil(() => mNekoAudio.isPlaying);
        isPlaying = true;

        yield return new WaitUntil(() => !mNekoAudio.isPlaying);
        isPlaying = false;
        // Counted only when a play ends, so the third finish triggers the clip.
        continueClick++;

        if (continueClick >= 3)
        {
            // PlayAnimationNeko zeroes the interact count, so MainScene loads after the clip, or
            // at once if the clip is null.
            sceneMaster.PlayAnimationNeko(nekoFailAnim);
        }
    }
}
