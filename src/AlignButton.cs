/*
 * Applies a formation button to the team being set up, using the button's GameObject name as the
 * formation code. Before play starts, the team 1 pick swaps to the team 2 menu, and the team 2
 * pick closes the menus and starts the match. During play, the same two steps rerun the team 2
 * menu's slide-in and end with resuming the run time.
 */
using UnityEngine;

public class AlignButton : MonoBehaviour {

	public void SelectTeam() {

		// Buttons must be named "1" through "14" for Align to apply a formation.
		Align(this.transform.name);
	}

	private void Align(string alignText) {

		if (!GamePlay.intance.isGamePlay) { //choose align first set

			if (GamePlay.intance.teamSquadSelected == 1) {
				GamePlay.intance.selectTeam1_Menu.SetActive(false);
				GamePlay.intance.selectTeam2_Menu.SetActive(true);

			} else {
				GamePlay.intance.selectTeam2_Menu.SetActive(false);
				GamePlay.intance.backGround_Black.SetActive(false);
				GamePlay.intance.OnOffTimeBar();
				GamePlay.intance.isGamePlay = true;
				GamePlay.intance.allBall.SetActive(true);
				GamePlay.intance.team_BtnObj.SetActive(true);

			}
			// Only exact matches reach SelectAlign; names such as "07" or "15" apply nothing.
			for (int i = 1; i <= 14; i++) {
				if (alignText == i.ToString()) {
					GamePlay.intance.SelectAlign(alignText);
					break;
				}
			}
			if (GamePlay.intance.teamSquadSelected == 2) {
				// Runs after SelectAlign, so the second team's formation is already set when the
				// starting squad is built.
				GamePlay.intance.TakeInitialSquad();
			}
		} else {//change align in game play
			if (GamePlay.intance.teamSquadSelected == 1) {
				GamePlay.intance.selectTeam1_Menu.SetActive(false);
				// Rewinding before activation makes the slide-in start from its beginning on every
				// reopen.
				GamePlay.intance.selectTeam2_Menu.GetComponent<TweenPosition>().ResetToBeginning();
				GamePlay.intance.selectTeam2_Menu.SetActive(true);
				GamePlay.intance.selectTeam2_Menu.GetComponent<TweenPosition>().Play(true);
			} else {
				GamePlay.intance.selectTeam2_Menu.SetActive(false);
				GamePlay.intance.backGround_Black.SetActive(false);
				GamePlay.intance.allBall.SetActive(true);
				GamePlay.intance.startRunTime = true;

				GamePlay.intance.team_BtnObj.SetActive(true); 

				GamePlay.intance.SelectTeam();

			}
			for (int i = 1; i <= 14; i++) {
				if (alignText == i.ToString()) {
					GamePlay.intance.SelectAlign(alignText);
					break;
				}
			}
		}
	}
}
