using UnityEngine;
using UnityEngine.UI;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class timing : MonoBehaviour {

	public dbUser db;
	public Assets.SimpleAndroidNotifications.notifications Notifications;

	public void SkipNow() {
		Application.Quit ();
	}

	public void SelectRandomVideo() {

		int iVideo = 0;

		int iRetries = 10000;

		if (globals.iRandomSettings == 1 && globals.iFavCount >= 3) {
			// Take a video from favourites in order
			globals.iRandomPos++;
			if (globals.iRandomPos >= globals.iFavCount) {
				globals.iRandomPos = 0;
			}
			globals.bSettingsNeedSave = true;
			iVideo = globals.iFavourites [globals.iRandomPos];
		} else {
			while (iRetries-- > 0) {
				iVideo = globals.GetRandomVideo ();
				// Check this with db, make sure that the media has not been shown recently
				if (db.CheckExHistory (iVideo, (globals.iRandomVideoCount - 1))) {
					break;
				}
			}
			if (iRetries < 0) {
				Debug.LogError ("SelectRandomVideo failed");
			}
		}
		globals.iSelectedVideo = iVideo;

	}

	public void Delay10Min() {	
		//  10 Min or 600 Sec - 10 Min delay
		System.DateTime epochStart = System.DateTime.Now;
		db.NextViewSet (globals.ToUnixTime (epochStart) + 600);

		Application.Quit ();
	}

	// Use this for initialization
	void Start () {
		db.NextViewSet (0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
