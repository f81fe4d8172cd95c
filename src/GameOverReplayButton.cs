/*
 * On click while the parent is active, closes the dialog and restarts the game.
 */
using UnityEngine;

public class GameOverReplayButton : MonoBehaviour {

/* gui here */
 public UIInput _input = null;
/* end */

 void Start () {
 }
 
 void Update () {
 }
 
 void OnClick()
 {
  if (!transform.parent.gameObject.active) return;
  
  MessageWindow.GetInstance().CloseDialog();

  // The old game is torn down before GameStart starts a new one.
  GameEngine.GetInstance().GameDestroy();
  GameEngine.GetInstance().GameStart();
 }
}
