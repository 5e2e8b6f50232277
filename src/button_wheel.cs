/*
 * The end-game wheel control. Its own renderer serves as the hover highlight. A click sets
 * wheel.activated, shows a closing message through player_cont, and after 5 seconds sends the
 * shared state back to the title screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class button_wheel : MonoBehaviour
{

    public AudioClip button_sound;
    public bool activated;
    public text_object text;

    public void Start()
    {
        renderer.enabled = false;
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
        renderer.enabled = true;
        text.activated = true;
        if (Input.GetMouseButtonUp(0))

            StartCoroutine(action());
    }

    public void OnMouseExit()
    {
        renderer.enabled = false;
        text.activated = false;
    }

    public virtual IEnumerator action()
    {
        // Guards against a second click starting the sequence again while the 5-second wait runs.
        if (activated)
            yield break;
        activated = true;
        if (sound_source.music_on)
            audio.PlayOneShot(button_sound);
        renderer.enabled = false;
        text.activated = false;
        wheel.activated = true;
        player_cont.text_display = "Did you shut off the gas? Did we make it?";
        yield return new WaitForSeconds(5f);
        // activated is never cleared here, so the control stays locked after use.
        player_cont.state = "title_screen";

    }

}
