/*
 * Switches the stage banner between its boss look and its gather look: each call activates one of
 * the two objects and hides the other.
 */
using UnityEngine;

/// <summary>
/// StageTargetGatherObj.cs
/// </summary>
public class StageTargetGatherObj : MonoBehaviour {

	public GameObject bossObj;
	public GameObject gatherObj;
	
	public void ShowBoss()
	{
		bossObj.active = true;
		gatherObj.active = false;
	}
	
	public void ShowGather()
	{
		bossObj.active = false;
		gatherObj.active = true;
	}
}
