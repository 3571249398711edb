using UnityEngine;

public class GameCenter : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		// Signs in the local user through Unity's Social API; the result is only logged.
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("Authentication successful");
				string userInfo = "Username: " + Social.localUser.userName +
				"\nUser ID: " + Social.localUser.id +
				"\nIsUnderage: " + Social.localUser.underage;
				Debug.Log(userInfo);
			}
			else
				Debug.Log("Authentication failed");
			
			return;});
	}
	
	// Update is called once per frame
	void Update () {
	}
}
