/*
 * A reusable push button. Hovering shows its border and label. A click swaps in the clicked
 * material, plays a sound and locks the button. After 3 seconds deactivate_button plays the sound
 * again, restores the normal material and unlocks it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class button : MonoBehaviour
{
    public Material material_clicked;
    public Material material_normal;
    public GameObject border;
    public AudioClip button_sound;
    public bool activated;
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
        // Only the first release matters, because activated makes OnMouseOver return early until
        // the coroutine clears it.
        if (Input.GetMouseButtonUp(0))
        {
            activated = true;
            border.renderer.enabled = false;
            if (sound_source.music_on)
                audio.PlayOneShot(button_sound);
            renderer.material = material_clicked;
            StartCoroutine(deactivate_button());
        }

    }

    public void OnMouseExit()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    /// <summary>
    /// Runs once per click, since further clicks are blocked while activated is true.
    /// </summary>
    public IEnumerator deactivate_button()
    {
        yield return new WaitForSeconds(3f);
        activated = false;
        border.renderer.enabled = false;
        if (sound_source.music_on)
            audio.PlayOneShot(button_sound);
        renderer.material = material_normal;

    }
}
