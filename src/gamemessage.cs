/*
 * Shows a message label that fades after 80 frames; once it is invisible, it may show a random
 * tip.
 */
using UnityEngine;

public class GameMessage : MonoBehaviour {

 private static GameMessage _instance = null;
 
 private UILabel _label = null;
 private int _frameIndex = 0;
	// Use this for initialization
	void Start () {
  _instance = this;
  _label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
  // After 80 frames, alpha drops by 0.01 per frame, so a fade from full takes about 100 frames.
  if (_frameIndex > 80)
  {
   if (_label.alpha > 0)
   {
    _label.alpha -=0.01f;
   }
   else
   {
    // Random.Range(0, 300) gives 0 to 299, so each invisible frame has a 1 in 300 chance of
    // showing a new tip.
    if (HitRandom())
    {
     ShowMessage(GameTipManager.GetInstance().GetRandomTip());
    }
   }
  }
  else
  {
   _frameIndex ++;
  }
}

 private bool HitRandom()
 {
  int random = Random.Range(0, 300);

  if (random == 5) return true;

  return false;
 }
 
 public static GameMessage GetInstance()
 {
  return _instance;
 }

 public void ShowMessage(string s)
 {
  // Before Start, no label exists, so the call does nothing.
  if (_label == null) return;
  _label.alpha = 1;
  _frameIndex  = 0;
  _label.text = s;
 }
 
 public void Clear()
 {
  if (_label == null) return;
  _label.text = string.Empty;
 }
 
}
