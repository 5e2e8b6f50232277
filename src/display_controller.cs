/*
 * Draws the player's ration and oxygen counts as rows of up to ten icons by switching each icon's
 * renderer on or off. It reads the static counters player_cont.rations and player_cont.oxygen and
 * changes neither of them. Every frame Update first hides all twenty icons and then shows only the
 * first N of each row, so the rows always match the current counts. Any count outside 1 to 10,
 * such as zero, a negative value or eleven, matches no branch and leaves that row fully hidden.
 */
using UnityEngine;

[System.Serializable]
public class display_controller : MonoBehaviour {

	/// <summary>
	/// Ration icons in left-to-right order: index 0 is shown for a count of 1, index 9 only for a
	/// count of 10. The array needs at least ten elements, each with a renderer, or the fixed
	/// indices below throw.
	/// </summary>
	public GameObject[] ration_display;
	/// <summary>
	/// Oxygen icons, indexed the same way as ration_display and needing the same ten elements.
	/// </summary>
	public GameObject[] oxygen_display;

	// Use this for initialization
	public void Start () {

			// Hides every icon when the component starts, before any count has been drawn.
			ration_display[0].renderer.enabled = false;
			ration_display[1].renderer.enabled = false;
			ration_display[2].renderer.enabled = false;
			ration_display[3].renderer.enabled = false;
			ration_display[4].renderer.enabled = false;
			ration_display[5].renderer.enabled = false;
			ration_display[6].renderer.enabled = false;
			ration_display[7].renderer.enabled = false;
			ration_display[8].renderer.enabled = false;
			ration_display[9].renderer.enabled = false;

			oxygen_display[0].renderer.enabled = false;
			oxygen_display[1].renderer.enabled = false;
			oxygen_display[2].renderer.enabled = false;
			oxygen_display[3].renderer.enabled = false;
			oxygen_display[4].renderer.enabled = false;
			oxygen_display[5].renderer.enabled = false;
			oxygen_display[6].renderer.enabled = false;
			oxygen_display[7].renderer.enabled = false;
			oxygen_display[8].renderer.enabled = false;
			oxygen_display[9].renderer.enabled = false;
	}
	
	// Update is called once per frame
	public void Update () {

		// Clears both rows every frame so that icons left on by a higher count in an earlier frame
		// go dark once the count drops; the branches below only ever switch icons on.
		ration_display[0].renderer.enabled = false;
		ration_display[1].renderer.enabled = false;
		ration_display[2].renderer.enabled = false;
		ration_display[3].renderer.enabled = false;
		ration_display[4].renderer.enabled = false;
		ration_display[5].renderer.enabled = false;
		ration_display[6].renderer.enabled = false;
		ration_display[7].renderer.enabled = false;
		ration_display[8].renderer.enabled = false;
		ration_display[9].renderer.enabled = false;

		oxygen_display[0].renderer.enabled = false;
		oxygen_display[1].renderer.enabled = false;
		oxygen_display[2].renderer.enabled = false;
		oxygen_display[3].renderer.enabled = false;
		oxygen_display[4].renderer.enabled = false;
		oxygen_display[5].renderer.enabled = false;
		oxygen_display[6].renderer.enabled = false;
		oxygen_display[7].renderer.enabled = false;
		oxygen_display[8].renderer.enabled = false;
		oxygen_display[9].renderer.enabled = false;

		// Each branch switches on indices 0 to count-1. For example, rations == 3 switches on 0, 1
		// and 2, and indices 3 to 9 stay hidden from the reset above; rations == 0 or 11 matches
		// nothing and the row stays empty.
		if (player_cont.rations == 1)
			ration_display[0].renderer.enabled = true;
		else if (player_cont.rations == 2) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
		}
		else if (player_cont.rations == 3) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
		}
        else if (player_cont.rations == 4) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
		}
		else if (player_cont.rations == 5) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
		}
		else if (player_cont.rations == 6) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
			ration_display[5].renderer.enabled = true;
		}
		else if (player_cont.rations == 7) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
			ration_display[5].renderer.enabled = true;
			ration_display[6].renderer.enabled = true;
		}
        else if (player_cont.rations == 8) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
			ration_display[5].renderer.enabled = true;
			ration_display[6].renderer.enabled = true;
			ration_display[7].renderer.enabled = true;
		}
		else if (player_cont.rations == 9) {
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
			ration_display[5].renderer.enabled = true;
			ration_display[6].renderer.enabled = true;
			ration_display[7].renderer.enabled = true;
			ration_display[8].renderer.enabled = true;
		}
		else if (player_cont.rations == 10) {
			// A count of 10 fills the whole row; nothing above 10 can be shown.
			ration_display[0].renderer.enabled = true;
			ration_display[1].renderer.enabled = true;
			ration_display[2].renderer.enabled = true;
			ration_display[3].renderer.enabled = true;
			ration_display[4].renderer.enabled = true;
			ration_display[5].renderer.enabled = true;
			ration_display[6].renderer.enabled = true;
			ration_display[7].renderer.enabled = true;
			ration_display[8].renderer.enabled = true;
			ration_display[9].renderer.enabled = true;
		}


		// Same pattern for oxygen: oxygen == 2 shows indices 0 and 1 only, and values outside 1 to
		// 10 show none.
		if (player_cont.oxygen == 1)
			oxygen_display[0].renderer.enabled = true;
		else if (player_cont.oxygen == 2) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 3) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
		}
        else if (player_cont.oxygen == 4) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 5) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 6) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
			oxygen_display[5].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 7) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
			oxygen_display[5].renderer.enabled = true;
			oxygen_display[6].renderer.enabled = true;
		}
        else if (player_cont.oxygen == 8) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
			oxygen_display[5].renderer.enabled = true;
			oxygen_display[6].renderer.enabled = true;
			oxygen_display[7].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 9) {
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
			oxygen_display[5].renderer.enabled = true;
			oxygen_display[6].renderer.enabled = true;
			oxygen_display[7].renderer.enabled = true;
			oxygen_display[8].renderer.enabled = true;
		}
		else if (player_cont.oxygen == 10) {
			// Highest case, all ten oxygen icons on.
			oxygen_display[0].renderer.enabled = true;
			oxygen_display[1].renderer.enabled = true;
			oxygen_display[2].renderer.enabled = true;
			oxygen_display[3].renderer.enabled = true;
			oxygen_display[4].renderer.enabled = true;
			oxygen_display[5].renderer.enabled = true;
			oxygen_display[6].renderer.enabled = true;
			oxygen_display[7].renderer.enabled = true;
			oxygen_display[8].renderer.enabled = true;
			oxygen_display[9].renderer.enabled = true;
		}
	}
}
