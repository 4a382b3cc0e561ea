/*
 * Clickable object that, before the base click handling hides and destroys it, leaves a visible
 * copy of its sprite at its position and scale.
 */
using UnityEngine;

public class NoVideoIntera : InteractObj
{
    protected override void ClickEvent()
    {
        //Create focus Sprite for focus anim;
        GameObject new_focus_fg = new GameObject();

        SpriteRenderer focus_sp = new_focus_fg.AddComponent<SpriteRenderer>();
        new_focus_fg.transform.position = transform.position;
        new_focus_fg.transform.localScale = transform.localScale;

        focus_sp.sprite = mSpriteRenderer.sprite;
        focus_sp.color = Color.white;
        base.ClickEvent();
    }
}
