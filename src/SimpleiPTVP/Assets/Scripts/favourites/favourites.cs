using UnityEngine;

public class favourites : MonoBehaviour {

		// Tests to use in Unity to tests each of the below functions.

		void UnitTest() {

			AddFav (1);
			AddFav (2);
			AddFav (3);
			RmFav (1);
			RmFav (3);
			RmFav (2);

		}

	// Called after a button click

		public void FavClick(bool bState) {

			// (Receives a state parameter to allow this method to be tied to an UI Toggle component)

			// If already a favourite, unfavourite
			if (isFav (globals.iSelectedVideo)) {
				RmFav (globals.iSelectedVideo);
			} else {
				AddFav (globals.iSelectedVideo);
			}
		}

	// Favouriting functions

		public bool isFav(int iVideo) {
			// Check if video is in globals fav list
			for (int a = 0; a < globals.iFavCount; a++) {
				// Only the first iFavCount slots are live; slots past it may hold stale values.
				if (globals.iFavourites [a] == iVideo) {
					return true;
				}
			}
			return false;
		}

		public void AddFav(int iFav) {

			// Already a favourite, no need to double up
			if (isFav (iFav))
				return;

			// Full, no more items can be added
			if (globals.iFavCount >= 50)
				return;
			
			// Add to list
			globals.iFavourites [globals.iFavCount] = iFav;
			// iFavCount is also the next free index, which the check above keeps below 50.
			globals.iFavCount++;
			globals.bSettingsNeedSave = true;

		}

		public void RmFav(int iFav) {

			int b = 0;
			bool bFound = false;

			// Shift the items after the target item down by one

			for (b = 0; b < globals.iFavCount; b++) {
				if (bFound == true) {
					// Once the target is found, each later item moves down one slot. For example,
					// removing 7 from [4,7,9] gives [4,9,9], and the count drops to 2 so the stale
					// last slot is never read.
					globals.iFavourites [b - 1] = globals.iFavourites [b];
				} else {
					if (globals.iFavourites[b] == iFav) 
						bFound = true;
				}
			}			

			// Update total
			if (bFound == true)
				globals.iFavCount--;
			globals.bSettingsNeedSave = true;

		}

		public void FavSelected() {
			if (isFav (globals.iSelectedVideo)) {
				RmFav (globals.iSelectedVideo);
			} else {
				AddFav (globals.iSelectedVideo);
			}	
		}

		public void FavAddSelected() {
			AddFav (globals.iSelectedVideo);
		}

		public void FavRmSelected() {
			RmFav (globals.iSelectedVideo);
		}



	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
