/*
 * A clickable bed that ends the day. Hovering shows its border and label. Clicking sets the shared
 * player state to "reset_player", which the cat, the one-shot buttons and the dispensers poll to
 * reset themselves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bed : MonoBehaviour
{
    public GameObject border;
    public bool activated;
    public AudioClip pickup_sound;
    public text_object text;

    public void Start()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void OnMouseOver()
    {
        if (activated)
            return;
        border.renderer.enabled = true;
        text.activated = true;
        // The click counts on mouse-button release while hovering.
        if (Input.GetMouseButtonUp(0))
            action();
    }

    public void OnMouseExit()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    public void action()
    {
        if (activated)
            return;
        activated = true;
        if (sound_source.music_on)
            audio.PlayOneShot(pickup_sound);
        text.activated = false;
        player_cont.state = "reset_player";
        StartCoroutine(reset_bed());

    }

    /// <summary>
    /// Keeps activated true for 3 seconds, so both hover and click are ignored in that time.
    /// </summary>
    public virtual IEnumerator reset_bed()
    {

        yield return new WaitForSeconds(3f);
        activated = false;

    }
}
