using UnityEngine;

public class framerate : MonoBehaviour {

	void Awake() {
		Application.targetFrameRate = 30;
	}

	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
	
	}
		
		}
