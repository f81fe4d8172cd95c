/*
 * On click while the parent is active, ends the game, closes the dialog, rebuilds the leaderboard,
 * then switches view and music.
 */
using UnityEngine;

public class GameOverBackButton : MonoBehaviour {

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
  GameEngine.GetInstance().GameDestroy();
  MessageWindow.GetInstance().CloseDialog();
  GameOverLeaderPanel.GetInstance().ConstructLeaderBoard();
  UIManager.GetInstance().ShowView(11);
  MusicManager.GetInstance().PlayBGM(3, 100);
 }
}
