/*
 * Button handlers for the about screen. Each opens an external page with Application.OpenURL: the
 * privacy policy, social and video channels, the developer listing, or one of four store pages.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour {

    public AudioSource button;

    public void PrivacyPolicyButtonClicked()
    {
        // Plays the shared click sound first, as the social, video and developer-listing handlers
        // also do.
        button.Play();
        Application.OpenURL("http://studio.example/privacy-policy/");
    }
    public void facebookButtonClicked()
    {
		button.Play ();
        Application.OpenURL("https://www.facebook.com/examplestudio");
    }
    public void twitterButtonClicked()
    {
        button.Play();
        Application.OpenURL("https://twitter.com/examplestudio");
    }
	public void gPlusButtonClicked() {

		button.Play ();
		Application.OpenURL ("https://plus.google.com/+ExampleStudioChannel/posts");
	}
	public void youtubeButtonClicked() {

		button.Play ();
		Application.OpenURL ("https://www.youtube.com/user/examplestudio");
	}
	public void moreButtonClicked()
	{
		button.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
    public void crossButtonClicked()
    {
    }
	/// <summary>
	/// Unlike the handlers above, the four game handlers open their store pages without playing the
	/// click sound.
	/// </summary>
	public void game1Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.supermarketcarparking&hl=en");
		}
	public void game2Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.army.cargo.truck.transport&hl=en");
	}
		public void game3Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.transportertruckcargodriver&hl=en");
		}
		public void game4Clicked(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.cargo.truck.extreme.hill.driving&hl=en");
		}
		

}
