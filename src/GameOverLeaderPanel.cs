/*
 * Rebuilds the game-over leaderboard. Rows from an earlier call are destroyed first; the friends
 * plus the player are sorted by stage, highest first, and each entry gets a copy of rowPrefab
 * under this panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// The game-over leaderboard: one row for the player and one for each Facebook friend, highest
/// stage first.
/// </summary>
public class GameOverLeaderPanel : MonoBehaviour {

	private const int ROW_HEIGHT = 100;
	
	public GameObject rowPrefab;
	
	private static GameOverLeaderPanel _instance;
	private List<GameObject> _rows = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static GameOverLeaderPanel GetInstance()
	{
		return _instance;
	}
	
	public void ConstructLeaderBoard()
	{
		foreach (GameObject row in _rows) Destroy(row);
		_rows.Clear();
		
		FBFriend me = new FBFriend();
		me.name = "我";
		me.stage = UserManager.GetInstance().Stage;
		// A copy, so adding the player does not change the friend panel's own list; that panel's
		// Start must have run, or GetInstance gives null.
		List<FBFriend> players = new List<FBFriend>(FacebookLeaderboardPannel.GetInstance().Friends);
		players.Add(me);
		// Comparing b with a gives descending order; List.Sort is unstable, so players with equal
		// stages have no fixed order.
		players.Sort(delegate(FBFriend a, FBFriend b) { return b.stage.CompareTo(a.stage); });
		
		for (int i=0; i<players.Count; i++)
		{
			GameObject row = Instantiate(rowPrefab) as GameObject;
			row.transform.parent = transform;
			row.transform.localScale = new Vector3(1, 1, 1);
			// Row i sits 100 units below row 0, so the third row is at y = -200.
			row.transform.localPosition = new Vector3(0, -i * ROW_HEIGHT, 0);
			UILabel label = row.GetComponent(typeof(UILabel)) as UILabel;
			label.text = (i+1) + ". " + players[i].name + "  第" + players[i].stage + "关";
			_rows.Add(row);
		}
	}
}
