/*
 * Serializable component with an empty public Main method and no fields or state.
 */
using UnityEngine;

[System.Serializable]
public class hero_old : MonoBehaviour {

    public void Main () {
    }
}
