/*
 * Plays the startup logo. After a short delay, FireLogo spawns one particle dot every five frames,
 * and each DotMoveTo eases its dot toward an assigned point. After a hold, FireLogo tells every
 * dot to fade. Each dot destroys itself 150 frames after fading starts. Level 1 loads once no dot
 * remains, or earlier on a finished touch.
 */
using UnityEngine;

/// <summary>
/// DotMoveTo.cs
/// </summary>
public class DotMoveTo : MonoBehaviour {

	private const float DEFAULT_X_SPEED = 0.05f;
	private const float DEFAULT_Y_SPEED = 0.1f;
	private const float SPEED_X_FACTOR = 0.05f;
	private const float SPEED_Y_FACTOR = 0.1f;
	
	Vector3 _dest;
	float _xSpeed;
	float _ySpeed;
	
	//for ramp down
	private bool rampDownFlag = false;
	private float rampDownTime = 1f;
	private int rampDownFrameCount = 0;
	private float origMinEmission;
	private float origMaxEmission;
	
	// Use this for initialization
	void Start () {
		_xSpeed = DEFAULT_X_SPEED;
		_ySpeed = DEFAULT_Y_SPEED;
		origMinEmission = particleEmitter.minEmission;
		origMaxEmission = particleEmitter.maxEmission;
	}
	
	// Update is called once per frame
	void Update () {
		// Moving a fixed fraction of the remaining gap each frame, 5% in x and 10% in y, makes the
		// dot slow down as it nears its target.
		float xPosDelta = (_dest.x - transform.localPosition.x) * SPEED_X_FACTOR;
		float yPosDelta = (_dest.y - transform.localPosition.y) * SPEED_Y_FACTOR;
		transform.Translate(xPosDelta, yPosDelta, 0);
		
		//for ramp down
		if (rampDownFlag)
		{
			rampDownFrameCount++;
			// Emission scales with rampDownTime, which falls from 1 by elapsed seconds and is held
			// at 0, so the dot fades over about a second.
			particleEmitter.minEmission = origMinEmission * rampDownTime;
			particleEmitter.maxEmission = origMaxEmission * rampDownTime;
			rampDownTime -= Time.deltaTime;
			if (rampDownTime < 0)
			{
				rampDownTime = 0;
			}
			
			// Destruction depends on the frame count, not on rampDownTime reaching zero.
			if (rampDownFrameCount == 150)
			{
				Debug.Log("Destroy dots");
				Destroy(transform.gameObject);
			}
		}	
	}
	
	public void SetTarget(float x, float y, float z)
	{
		_dest = new Vector3(x, y, z);
	}
	
	// call to ramp down speed
	public void RampDown()
	{
		rampDownFlag = true;
	}
	
	
}


/// <summary>
/// FireLogo.cs
/// </summary>
public class FireLogo : MonoBehaviour {
	private const int DELAY_FRAME_COUNT = 30;
	private const int LAST_FRAME_COUNT = 100;   // final last frame count
	private const int DOT_TIME_GAPE_BY_FRAME = 5;
	private const float START_Y_POSITION = -7.0f;
	private const float START_X_POSITION = -3.0f;
	
	public GameObject logoDotPrefab;
	private GameObject[] logoDots;
	
	
	//it's for all dots appearance
	private int frame_index = -DELAY_FRAME_COUNT;
	
	//it's for rampdown
	private bool rampDown = false;
	
	// Use this for initialization
	void Start () {
		logoDots = new GameObject[StartUPLogo.LOGO_DOTS_NUM];
	}
	
	// Update is called once per frame
	void Update () {
		// frame_index starts at -30, so the first 31 frames only count up.
		if (frame_index <= 0)
		{
			frame_index ++;
			return;
		}
		
		// Dot k spawns at frame 5(k+1): frame 5 spawns dot 0, frame 10 dot 1, and so on up to the
		// last dot.
		if (frame_index <= DOT_TIME_GAPE_BY_FRAME * StartUPLogo.LOGO_DOTS_NUM && frame_index % DOT_TIME_GAPE_BY_FRAME==0)
		{
			GameObject logoDot = (GameObject)Instantiate(logoDotPrefab);
			logoDots[frame_index/DOT_TIME_GAPE_BY_FRAME-1] = logoDot;
		    DotMoveTo td = logoDot.GetComponent(typeof(DotMoveTo)) as DotMoveTo;
			td.SetTarget(StartUPLogo.logoDotsPosition[frame_index/DOT_TIME_GAPE_BY_FRAME-1, 0], 
						StartUPLogo.logoDotsPosition[frame_index/DOT_TIME_GAPE_BY_FRAME-1, 1], 0);
			logoDot.transform.localScale = new Vector3(1, 1, 1);
			logoDot.transform.localPosition = new Vector3(Random.Range(-START_X_POSITION, START_X_POSITION), START_Y_POSITION, 0);
		}
		
		// Fading starts once, 100 frames after the last spawn, by which point every slot holds a
		// spawned dot.
		if (frame_index > DOT_TIME_GAPE_BY_FRAME * StartUPLogo.LOGO_DOTS_NUM + LAST_FRAME_COUNT && !rampDown)
		{
			for (int i=0; i<StartUPLogo.LOGO_DOTS_NUM; i ++)
			{
				DotMoveTo td = logoDots[i].GetComponent(typeof(DotMoveTo)) as DotMoveTo;
				td.RampDown();
			}
			rampDown = true;
		}
		
		
		if (rampDown)
		{
			// Instantiate names copies with a (Clone) suffix, so this finds any remaining dot;
			// frame_index stops advancing from here on.
			GameObject dot = GameObject.Find("LogoDot(Clone)");
			if (dot == null)
			{
				// load next scene
				Debug.Log("Load Level 1");
				Application.LoadLevel(1);
			}

			return;
		}
		
		frame_index ++;
		
		if (Input.touchCount > 0)
        {
        	if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Application.LoadLevel(1);
			}	
        }	
	}
}
