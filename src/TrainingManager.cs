/*
 * Exposes one instance through GetInstance, assigned in Start. ShowTrainingStep selects among four
 * step constants numbered 1 to 4, and other numbers match no case.
 */
using UnityEngine;

/// <summary>
/// TrainingManager.cs
/// </summary>
public class TrainingManager : MonoBehaviour {
	private const int TRAINING_STEP_1 = 1;
	private const int TRAINING_STEP_1_EXT = 2;
	private const int TRAINING_STEP_2 = 3;
	private const int TRAINING_STEP_2_EXT = 4;
	
	private static TrainingManager _instance;
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Returns null until Start has run.
	/// </summary>
	public static TrainingManager GetInstance()
	{
		return _instance;
	}
	
	public void ShowTrainingStep(int step)
	{
		switch(step)
		{
		case TRAINING_STEP_1:
			
			break;
		case TRAINING_STEP_1_EXT:
			
			break;
		case TRAINING_STEP_2:
			
			break;
		case TRAINING_STEP_2_EXT:
			
			break;
		}
	}
	
}
