/*
 * A button that stays pressed until the next day. Dispensers poll its activated flag. Once clicked
 * it keeps the clicked material and ignores hover until the shared state becomes "reset_player".
 * Then reset_button unlocks it and restores the normal material.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class button_once : MonoBehaviour
{
    public Material material_clicked;
    public Material material_normal;
    public GameObject border;
    public AudioClip button_sound;
    public bool activated;
    public text_object text;
    private bool button_set;

    public void Start()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }


    public void Update()
    {
        // Starts a coroutine on every frame the state stays "reset_player", so the button_set
        // guard is what makes it reset only once.
        if (player_cont.state == "reset_player")
            StartCoroutine(reset_button());
    }

    public void OnMouseOver()
    {

        if (activated)
            return;
        text.activated = true;
        border.renderer.enabled = true;
        if (Input.GetMouseButtonUp(0))
        {
            activated = true;
            text.activated = false;
            if (sound_source.music_on)
                audio.PlayOneShot(button_sound);
            renderer.material = material_clicked;
        }

    }

    public void OnMouseExit()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    public virtual IEnumerator deactivate_button()
    {

        yield return new WaitForSeconds(3f);
        activated = false;
        audio.PlayOneShot(button_sound);
        renderer.material = material_normal;

    }

    public virtual IEnumerator reset_button()
    {
        // Once set, the guard holds for 4 seconds. Calls in that window exit at once, and a state
        // that lasts longer than that triggers another reset.
        if (button_set)
            yield break;
        button_set = true;
        activated = false;
        renderer.material = material_normal;
        yield return new WaitForSeconds(4f);
        button_set = false;

    }
}
