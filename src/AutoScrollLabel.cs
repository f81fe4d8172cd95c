/*
 * Scrolls the parent NGUI panel upward at a fixed speed while shifting its clip range the opposite
 * way, so the visible window stays put on screen as the content passes through it. Start caches
 * the starting position and clip. ScrollFromStart restores both and starts the motion. Update then
 * advances the panel until it passes the stop level.
 */
using UnityEngine;

/// <summary>
/// AutoScrollLabel.cs
/// </summary>
public class AutoScrollLabel : MonoBehaviour {

	private static AutoScrollLabel _instance;
	
	private float scrollSpeed = 20f;
	private float scrollYLevel = 2624f;
	
	private bool scrolling = false;
	
	Vector3 _panelOrigPosition;
	UIPanel _panel;
	float _origClipY;
	float _yGap;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		_panelOrigPosition = this.transform.parent.localPosition;
		_panel = this.transform.parent.GetComponent(typeof(UIPanel)) as UIPanel;
		_origClipY = _panel.clipRange.y;
		_yGap = _panelOrigPosition.y - _origClipY;
	}
	
	// Update is called once per frame
	void Update () {
		if (scrolling)
		{
			if (this.transform.parent.localPosition.y > scrollYLevel)
			{
				//stop scrolling
				this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, 
					scrollYLevel, this.transform.parent.localPosition.z);
				scrolling = false;
			}
			else
			{
				this.transform.parent.localPosition = new Vector3(this.transform.parent.localPosition.x, 
					this.transform.parent.localPosition.y + scrollSpeed * Time.deltaTime, this.transform.parent.localPosition.z);
				// Lowering the clip y by the distance moved cancels the panel's move: 100 units up
				// gives a clip y of the original minus 100.
				_panel.clipRange = new Vector4(_panel.clipRange.x, 
					_origClipY - (this.transform.parent.localPosition.y - _panelOrigPosition.y), _panel.clipRange.z, _panel.clipRange.w);
			}
		}

	}
	
	/// <summary>
	/// Null until Start has run.
	/// </summary>
	public static AutoScrollLabel GetInstance()
	{
		return _instance;
	}
	
	
	public void ScrollFromStart()
	{
		this.transform.parent.localPosition = _panelOrigPosition;
		_panel.clipRange = new Vector4(_panel.clipRange.x, _origClipY, _panel.clipRange.z, _panel.clipRange.w);
		scrolling = true;
	}
}
