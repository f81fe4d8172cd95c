/*
 * Handles the message window's OK button. After the click sound, it hides the window and then acts
 * on the window's Type: switching views, starting a purchase, opening a URL, quitting, or moving
 * on to the lose dialog or the login.
 */
using UnityEngine;

/// <summary>
/// MessageOKButton.cs
/// </summary>
public class MessageOKButton : MonoBehaviour {

	void OnClick ()
	{
		Debug.Log("MessageOKButton  enter");
		MusicManager.GetInstance().PlayButtonClickSound();

		MessageWindow.GetInstance().Hide();
		// Type is read after Hide; types with no case only close the window.
		switch (MessageWindow.GetInstance().Type)
		{
		case 1:
			UIManager.GetInstance().ShowView(2);
			break;
		case 2:
			UIManager.GetInstance().ShowView(5);
			break;
		case 5:
			MessageWindow.GetInstance().PurchaseDiamonds();
			break;	
		case 6:
			Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_STORE_ID");
			break;			
		case 8:
			// quit
			Application.Quit();
			System.Diagnostics.Process.GetCurrentProcess().Kill();
			break;
		case 9:
			MessageWindow.GetInstance().ClosePauseWindow();
			GameEngine.GetInstance().ShowLoseDialog();
			break;
		case 10:
			FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
			break;
		default:
			break;
		}
	}
}
