using UnityEngine;

public class GoogleIABInit : MonoBehaviour
{
    /// <summary>
    /// Starts Google Play billing once, when this object starts.
    /// </summary>
    void Start()
    {
        Debug.Log("GoogleIABEventListener  start  call query items");
        GoogleIAB.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
    }

    // Update is called once per frame
    void Update()
    {
	}
}
