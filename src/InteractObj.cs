/*
 * Base clickable object that is invisible, highlights on hover, and on click destroys itself,
 * lowers the SceneMaster's live-interact count and asks it to play its clip. Hover and clicks are
 * ignored until every object in clickDependencies is destroyed.
 */
using UnityEngine;
using UnityEngine.Video;

public class InteractObj : MonoBehaviour
{
    public InteractObj[] clickDependencies;
    public VideoClip anim;

    protected SceneMaster sceneMaster;

    protected SpriteRenderer mSpriteRenderer;

    bool isSleepingOnStart;
    // Awake is called on sceen start
    protected void Awake()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
        sceneMaster = FindObjectOfType<SceneMaster>();

        isSleepingOnStart = clickDependencies.Length != 0;
        mSpriteRenderer.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    //event on update frame;
    void Update()
    {
        for (int i = 0; i < clickDependencies.Length; i++)
        {
            // A destroyed dependency tests false, so any surviving one keeps this asleep; once all
            // are gone the flag clears for good.
            if (clickDependencies[i])
            {
                return;
            }
        }
        isSleepingOnStart = false;
    }

    //event on mouse hovering
    void OnMouseEnter()
    {
        if (isSleepingOnStart)
        {
            return;
        }
        mSpriteRenderer.color = Color.white;
    }

    //event on mouse exit
    void OnMouseExit()
    {
        if (isSleepingOnStart)
        {
            return;
        }
        mSpriteRenderer.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    //event on mouse clicked
    void OnMouseDown()
    {
        if (isSleepingOnStart)
        {
            return;
        }
        ClickEvent();
    }

    //Handles destroy
    protected virtual void ClickEvent()
    {
        mSpriteRenderer.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        Destroy(gameObject);
        // Destroy waits until frame end, so these calls still run; decrementing first lets
        // PlayAnimation see zero for the last interact.
        sceneMaster.OnInteractDead();

        sceneMaster.PlayAnimation(anim);
    }
}
