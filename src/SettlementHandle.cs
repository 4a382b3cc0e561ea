/*
 * Choice buttons that play the accept or refuse clip through SceneMaster and end at MainScene.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class SettlementHandle : MonoBehaviour
{
    public VideoClip acceptClip;
    public VideoClip refuseClip;

    SceneMaster sceneMaster;
    VideoPlayer vidPlayer;

    // Start is called on create
    void Start()
    {
        sceneMaster = FindObjectOfType<SceneMaster>();
        vidPlayer = gameObject.GetComponent<VideoPlayer>();
    }

    public void OnButtonClicked(bool accept)
    {
        VideoClip next_anim;

        if (accept)
        {
            vidPlayer.clip = acceptClip;
            next_anim = acceptClip;
        }
        else
        {
            vidPlayer.clip = refuseClip;
            next_anim = refuseClip;
        }

        // This object's player only tests the chosen clip; a missing clip skips playback and loads
        // MainScene at once.
        if (vidPlayer.clip)
        {
            // Zeroing the interact count here makes MainScene load after the clip.
            sceneMaster.PlayAnimationNeko(next_anim);
        }
        else
        {
            SceneManager.LoadScene("MainScene");
        }
    }
}
