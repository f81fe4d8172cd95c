/*
 * Draws a countdown: the slider holds the fraction of time left and the label holds minutes and
 * seconds, both worked out from elapsed milliseconds. Start must find the child "Label" first.
 */
using UnityEngine;

public class GameClock : MonoBehaviour {

 private static GameClock _instance = null;
 private UIFilledSprite _fillSprite = null;
 private UISlider _slider = null;
 private UILabel _timeLabel = null;
 private int _lastSecond = 0;
 
	// Use this for initialization
	void Start () {
  _instance = this;
  _timeLabel = transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
  _timeLabel.text = "0";
  _slider = GetComponent(typeof(UISlider)) as UISlider;
  _lastSecond = 60;
 }
 
	// Update is called once per frame
	void Update () {
	}
 
 public static GameClock GetInstance() {
  return _instance;
 }

 public void UpdateTime(double mSecs, int totalTime)
 {
  // Example: 15500 ms elapsed out of 90 s gives a slider value of 1 - 15500/90000 ≈ 0.83. Whole
  // seconds left are 90 - 15 = 75, shown as "1:15".
  _slider.sliderValue = 1-(float)(mSecs/(totalTime*1000));
  int secs = (int)(totalTime - Mathf.Floor((float)(mSecs/1000)));
  _timeLabel.text = ""+secs/60+":"+secs%60;
  int iTimeSec = (int)(totalTime - Mathf.Floor((float)(mSecs/1000)));
 }
 
 public void UpdateTimeEx(double mSecs, int totalTime)
 {
  _slider.sliderValue = 1-(float)(mSecs/(totalTime*1000));
 }
 
}
