/*
 * Serializable component; its public Main method has an empty body and performs no work.
 */
using UnityEngine;

[System.Serializable]
public class enemy_normal_old : MonoBehaviour  {

    public void Main () {

    }
}
