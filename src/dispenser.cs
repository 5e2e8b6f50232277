/*
 * Issues one ration or oxygen item per day, depending on type, when its linked button_once is
 * pressed. The button stays activated until the day resets, so the ration_dispensed flag limits
 * dispensing to one item. It is cleared again when the shared state becomes "reset_player". On day
 * 4 a ration dispenser replaces itself with its broken version.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dispenser : MonoBehaviour
{
    public button_once button_01;
    public GameObject ration;
    public GameObject oxygen;
    public Transform instantiate_target;
    public AudioClip dispense_sound;
    public string type = "ration";
    public GameObject dispenser_broken;
    private bool ration_dispensed;
    private bool dispenser_set;

    // Update is called once per frame
    public void Update()
    {
        // Polled every frame while the button is down, so the coroutine starts repeatedly and the
        // flag makes only the first call spawn an item.
        if (button_01.activated)
            StartCoroutine(dispense_ration());

        // Checked every frame, but broken destroys this object, so it runs only once.
        if (type == "ration" && player_cont.day == 4)
            broken();

        if (player_cont.state == "reset_player")
            StartCoroutine(reset_dispenser());

    }

    public virtual IEnumerator dispense_ration()
    {
        if (ration_dispensed)
            yield break;
        if (object.Equals(dispenser_broken, true))
            yield break;
        ration_dispensed = true;
        if (sound_source.music_on)
            audio.PlayOneShot(dispense_sound);
        if (type == "ration")
        {
            GameObject new_object_01 = (GameObject) Instantiate(ration, instantiate_target.transform.position, instantiate_target.transform.rotation);
            // Spawned items take the target's orientation and then turn (0, 270, -90) relative to
            // it.
            new_object_01.transform.Rotate(new Vector3(0,270,-90));
        }
        else
            if (type == "oxygen")
            {
                GameObject new_object_02 = (GameObject) Instantiate(oxygen, instantiate_target.transform.position, instantiate_target.transform.rotation);
                new_object_02.transform.Rotate(new Vector3(0,270,-90));
            }
        yield return new WaitForSeconds(3f);

    }

    public virtual void broken()
    {
        // The broken version takes this dispenser's position and rotation before the original is
        // destroyed.
        Instantiate(dispenser_broken, transform.position, transform.rotation);
        Destroy(gameObject);

    }

    public virtual IEnumerator reset_dispenser()
    {
        // Like the button reset, this guard holds for 4 seconds, so a long "reset_player" state
        // clears the flag only once in that time.
        if (dispenser_set)
            yield break;
        dispenser_set = true;
        ration_dispensed = false;
        yield return new WaitForSeconds(4f);
        dispenser_set = false;

    }
}
