/*
 * The shelter cat, which must be fed each day. A click costs one ration and one oxygen from the
 * shared player_cont counters and marks it fed. When the shared state becomes "reset_player", an
 * unfed cat is swapped for the dead_cat object. A fed cat just clears its flag for the new day.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cat : MonoBehaviour
{
    public GameObject border;
    public bool activated;
    public bool cat_fed;
    public AudioClip pickup_sound;
    public text_object text;
    public bool alive = true;
    public GameObject dead_cat;
    public Vector3 initial_position;
    private bool cat_set;
    private bool frolicing;

    public void Start()
    {
        border.renderer.enabled = false;
        text.activated = false;
        initial_position = transform.position;
    }

    public void Update()
    {
        // Polled each frame; the cat_set guard in reset_cat makes the reset run once per day.
        if (player_cont.state == "reset_player")
            StartCoroutine(reset_cat());
        if (alive)
            return;
        if (!alive)
            be_dead();

    }

    public void OnMouseOver()
    {
        if (!activated)
        {
            border.renderer.enabled = true;
            text.activated = true;
            if (Input.GetMouseButtonUp(0))
                action();
        }

    }

    public void OnMouseExit()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    public virtual void action()
    {
        // The sound plays before the checks, so it is heard even when feeding is refused.
        if (sound_source.music_on)
            audio.PlayOneShot(pickup_sound);
        // Needs at least one of each. With rations 1 and oxygen 1, feeding leaves both at 0.
        if (player_cont.rations == 0 || player_cont.oxygen == 0)
            return;
        if (activated)
            return;
        activated = true;
        player_cont.rations -= 1;
        player_cont.oxygen -= 1;
        cat_fed = true;
        text.activated = false;
    }

    public virtual IEnumerator reset_cat()
    {
        if (cat_set)
            yield break;
        cat_set = true;
        activated = false;
        // Judged at day reset, so a cat not fed since the last reset dies here.
        if (!cat_fed)
            be_dead();
        else if (cat_fed)
            cat_fed = false;
        yield return new WaitForSeconds(4f);
        cat_set = false;

    }

    /// <summary>
    /// Drops the cat to y -7.21 and tweens it up to -6.61 over 2 seconds; the frolicing flag blocks
    /// overlapping runs.
    /// </summary>
    public virtual IEnumerator frolic()
    {
        if (frolicing)
            yield break;
        frolicing = true;
        Vector3 position = transform.position;
        position.y = -7.21f;
        transform.position = position;
        iTween.MoveTo(gameObject, new Hashtable() {{"y", -6.61f}, {"time", 2f}, {"easetype", "easeInBounce"}});
        yield return new WaitForSeconds(2f);
        // With no arguments, iTween.Stop halts every running tween, not just this one.
        iTween.Stop();
        frolicing = false;
    }

    public virtual void be_dead()
    {
        // Puts the dead cat at the same position and rotation, then removes this object, so its
        // Update and coroutines stop with it.
        Instantiate(dead_cat, transform.position, transform.rotation);
        Destroy(gameObject);

    }
}
