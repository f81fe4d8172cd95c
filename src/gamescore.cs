using UnityEngine;

public class GameScore : MonoBehaviour {

 private UILabel _label = null;
 
	// Use this for initialization
	void Start () {
  _label = GetComponent(typeof(UILabel)) as UILabel;
	
	}
	
	// Update is called once per frame
	void Update () {
  // The label is refreshed from GameView every frame. It fails if GameView has no instance yet.
  _label.text = GameView.GetInstance().Score.ToString();
	}
}
