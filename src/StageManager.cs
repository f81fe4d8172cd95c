using UnityEngine;

/// <summary>
/// A plain lazily created singleton. Each line of Resources/Stages.txt is "stage mode moves";
/// mode 3 gathers candies, mode 13 is a boss stage.
/// </summary>
public class StageManager {

	private static StageManager _instance = null;
	
	private int _stageMode;
	private int _stageMoves;
	
	public static StageManager GetInstance()
	{
		if (_instance == null) _instance = new StageManager();
		return _instance;
	}
	
	public void LoadStage(int stage)
	{
		TextAsset stages = Resources.Load("Stages") as TextAsset;
		foreach (string line in stages.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(' ');
			if (fields.Length == 3 && int.Parse(fields[0]) == stage)
			{
				_stageMode = int.Parse(fields[1]);
				_stageMoves = int.Parse(fields[2]);
				return;
			}
		}
		Debug.Log("StageManager no stage " + stage);
	}
	
	public int StageMode
	{
		get { return _stageMode; }
	}
	
	public int StageMoves
	{
		get { return _stageMoves; }
		set { _stageMoves = value; }
	}
}
