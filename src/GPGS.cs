/*
 * Sets up the Google Play Games platform when the component starts, and offers a sign-in action
 * that authenticates the local user and logs the result.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GPGS : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		initial_setup();
	}

    public void sign_in()
    {
        // Authentication runs asynchronously, and this callback receives the success flag later.
        Social.localUser.Authenticate(success => {
            if (success) {
                Debug.Log("Authentication successful");
                string userInfo = "Username: " + Social.localUser.userName + 
                    "\nUser ID: " + Social.localUser.id + 
                    "\nIsUnderage: " + Social.localUser.underage;
                Debug.Log (userInfo);
            } else {
                Debug.Log("Authentication failed");
            }
        });
    }

    public void initial_setup()
    {
        // The default configuration must be registered before Activate so that the platform uses
        // it.
        var config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate routes Unity's Social API through Play Games, so sign_in depends on
        // initial_setup having run first.
        PlayGamesPlatform.Activate();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
