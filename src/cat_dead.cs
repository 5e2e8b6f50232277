/*
 * The remains left when the cat dies. Hovering shows its border and label; a click plays a sound,
 * adds one ration to the shared player_cont count and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class cat_dead : MonoBehaviour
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
        if (Input.GetMouseButtonUp(0))
            action();
    }

    public void OnMouseExit()
    {
        border.renderer.enabled = false;
        text.activated = false;
    }

    public virtual void action()
    {
        AudioSource.PlayClipAtPoint(pickup_sound, transform.position);
        text.activated = false;
        // Destroying the object right after the increment means each dead cat yields exactly one
        // ration.
        player_cont.rations += 1;
        Destroy(gameObject);

    }
}
