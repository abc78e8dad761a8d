using UnityEngine;
using UnityEngine.UI;

using System.Diagnostics;

public class toast : MonoBehaviour {

  private float alerttime = 0.0f;

	void Notify() {

		// Execute process to run toast notification
		string proc = Application.dataPath + "/../breaklauncher.exe";
		print (proc);
		Process myProcess = new Process ();
		myProcess.StartInfo.FileName = proc;
		// Language 2 gives "-notify -2".
		myProcess.StartInfo.Arguments = "-notify -"+globals.iSettingsLanguage.ToString();
		myProcess.Start ();
		myProcess.Dispose ();


	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// No alerts, return..
		if (globals.iNotifyCount == 0) {
			return;
		}

		// alerttime starts at 0, so the first alert fires at once; each later one waits 60
		// seconds.
		if (Time.time > alerttime) {
      		Notify ();
			print (alerttime);
      		alerttime = Time.time + 60;  // Show the notice once in a minute..
			globals.iNotifyCount--;
		}

	}
}
