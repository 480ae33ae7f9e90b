/*
 * Handles Google Play Games sign-in. It activates the platform and tries to sign in once per app
 * run, using a static flag shared by every instance and scene load. A toggle signs the player in
 * or out and keeps its "Label" child text in step. init_signIn_Toggle mirrors the current sign-in
 * state and runs from Settings_Menu and on scene loads after the first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GooglePlayGames;

public class SignIn : MonoBehaviour {

	public Toggle signInOut;

	static bool askOnceWhenGame;
	
	// Use this for initialization
	void Awake () {
		if(!askOnceWhenGame)
			{
				GooglePlayGames.PlayGamesPlatform.Activate();
				signin();
				askOnceWhenGame=true;
			}
	}

	public static void signin(){
		
		
		// Authenticate reports its result through the callback; this path only logs it.
		Social.localUser.Authenticate ((bool success) => 
		                               {
			if (success) {
								Debug.Log("You've successfully logged in");
			} else {
								Debug.Log ("SIGN IN FAILED");
			}
		});
	}

	void signout(){
		PlayGamesPlatform.Instance.SignOut();
	}

	public void signInOut_Toggle(bool do_signin)
	{
		if (do_signin)
		{
			Social.localUser.Authenticate((bool success) =>
			{
				if (success)
				{
					// The label only switches to "SIGN OUT" once authentication has succeeded, not
					// when the toggle is flipped.
					signInOut.transform.FindChild("Label").GetComponent<Text>().text = "SIGN OUT";
				}
				else
				{
					GameObject toast_object = UnityEngine.Object.Instantiate(Resources.Load("_TOAST") as GameObject);
					toast_object.GetComponent<Toast>().show_toast("LOGIN FAILED DUE TO SOME REASON", true, 2);
					signInOut.transform.FindChild("Label").GetComponent<Text>().text = "SIGN IN";
					// On failure the toggle is turned back off, so the UI does not show a
					// signed-in state.
					signInOut.isOn = false;
                }
			});
		}
		else
		{
			signout();
			signInOut.transform.FindChild("Label").GetComponent<Text>().text = "SIGN IN";
		}
	}

	public void init_signIn_Toggle()
	{
		if (Social.localUser.authenticated)
		{
			signInOut.isOn = true;
			signInOut.transform.FindChild("Label").GetComponent<Text>().text = "SIGN OUT";
		}
		else
		{
			signInOut.isOn = false;
			signInOut.transform.FindChild("Label").GetComponent<Text>().text = "SIGN IN";
		}
	}

	void OnLevelWasLoaded(int level)
	{
		// Scene 0 is skipped here.
		if(level >= 1)
		{
			init_signIn_Toggle();
		}
	}
}
