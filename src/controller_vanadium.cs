/*
 * Manages cursor locking. The Main coroutine locks the cursor at 0.1 seconds and again at 0.6
 * seconds. Escape toggles the lock, with a 0.35-second cooldown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class controller_vanadium : MonoBehaviour
{
    private bool cursor_locked;
    private bool recently_switched_cursor;

    // Update is called once per frame
    public void Update()
    {
        // GetKey is true on every frame the key is held, so the cooldown flag stops the lock from
        // flipping each frame. Holding Escape toggles it about every 0.35 seconds.
        if (Input.GetKey(KeyCode.Escape))
            StartCoroutine(lock_mouse_cursor());
    }

    public virtual IEnumerator lock_mouse_cursor()
    {
        if (recently_switched_cursor)
            yield break;
        // cursor_locked is taken from the lock itself, so the locks set in Main and by a click count
        // too, and the first press frees the cursor.
        cursor_locked = Screen.lockCursor;
        if (cursor_locked)
        {
            recently_switched_cursor = true;
            Screen.lockCursor = false;
            cursor_locked = false;
            yield return new WaitForSeconds(0.35f);
            recently_switched_cursor = false;
        }
        else
            if (!cursor_locked)
            {
                recently_switched_cursor = true;
                Screen.lockCursor = true;
                cursor_locked = true;
                yield return new WaitForSeconds(0.35f);
                recently_switched_cursor = false;
            }

    }

    public IEnumerator Main()
    {
        
        yield return new WaitForSeconds(0.1f);
        Screen.lockCursor = true;
        yield return new WaitForSeconds(0.5f);
        Screen.lockCursor = true;

    }
}
