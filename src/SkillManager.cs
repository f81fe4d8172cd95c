/*
 * Keeps the last seven element types the player has added and checks them against seven two-item
 * patterns, spawning an effect prefab on a match. Start registers the instance and a scratch
 * buffer. InitSkill must run before AddType or AddTypeEx, because it creates the queue and the
 * skill list. AddTypeEx ignores calls less than 100 ms apart and only reports whether a pattern
 * fits, while AddType has no throttle and spawns the effect of every fitting skill. Each nested
 * Skill reads the queue from newest to oldest against its pattern.
 */
using UnityEngine;
using System.Collections;
using System;

public class SkillManager : MonoBehaviour
{
    public GameObject skillEffectFirePrefab;
    public GameObject skillEffectWaterPrefab;
    public GameObject skillEffectWoodPrefab;
    public GameObject skillEffectStonePrefab;
    public GameObject skillEffectMetalPrefab;
    public GameObject skillEffectBlackPrefab;
    public GameObject skillEffectWhitePrefab;

    /// <summary>
    /// Set in Start, so GetInstance returns null until this component has started.
    /// </summary>
    private static SkillManager _instance; 
    private Queue _queue;
    private ArrayList _skills;
    /// <summary>
    /// Caps the queue length and sizes every scratch array; a Skill pattern cannot be longer than
    /// this.
    /// </summary>
    private const int QUEUE_SIZE = 7;
    /// <summary>
    /// Minimum gap, in milliseconds, between accepted AddTypeEx calls.
    /// </summary>
    private const int MAGIC_TIME_NUMBER = 100;
    private int[] _tempArray;
    private DateTime _lastAddTime;

    // Use this for initialization
    void Start()
    {
        _instance = this;
        _tempArray = new int[QUEUE_SIZE];
    }
    // Update is called once per frame

    void Update()
    {
        
    }

    public static SkillManager GetInstance() {
        return _instance;
    }
	
    public void InitSkill()
    {
        
        // Later calls return at once, so the queue keeps its contents instead of being reset.
        if (_queue != null)
        {
            return;
        }
        _queue = new Queue();
        _skills = new ArrayList();
        // The arguments are skill ID, pattern length, then the pattern. Skill 1 fits when the two
        // newest types are both 1, and so on up to skill 7.
        Skill skill1 = new Skill(1, 2, 1, 1);
        Skill skill2 = new Skill(2, 2, 2, 2);
        Skill skill3 = new Skill(3, 2, 3, 3);
        Skill skill4 = new Skill(4, 2, 4, 4);
        Skill skill5 = new Skill(5, 2, 5, 5);
        Skill skill6 = new Skill(6, 2, 6, 6);
        Skill skill7 = new Skill(7, 2, 7, 7);
        _skills.Add(skill1);
        _skills.Add(skill2);
        _skills.Add(skill3);
        _skills.Add(skill4);
        _skills.Add(skill5);
        _skills.Add(skill6);
        _skills.Add(skill7);
    }

    public bool AddTypeEx(int type) {
        DateTime now = DateTime.Now;
        // _lastAddTime starts at DateTime.MinValue, so the first call always passes. A second call
        // 40 ms later is rejected without touching the queue or the timestamp.
        if (now.Subtract(_lastAddTime).TotalMilliseconds < MAGIC_TIME_NUMBER) {
            return false;
        }
        
        _lastAddTime = now;
        
        // Drops the oldest entry so the queue never holds more than QUEUE_SIZE types.
        if (_queue.Count >= QUEUE_SIZE)
        {
            _queue.Dequeue();
        }
        _queue.Enqueue(type);
        // 显示队列 
        DisplayQueue();
		// Reports a match only; unlike AddType, it spawns no effect.
		return CheckSkillsEx();
    }

    public void AddType(int type)
    {
        
        if (_queue.Count >= QUEUE_SIZE)
        {
            _queue.Dequeue();
        }
        _queue.Enqueue(type);
        // 显示队列 
        DisplayQueue();
        CheckSkills();
    }

    public void DisplayQueue() { 
	
	}

    public bool CheckSkillsEx() {
        foreach (Skill skill in _skills)
        {
            if(skill.IsFit(_queue)) {
                return true;
            }
        }
		return false;
	}
	
    /// <summary>
    /// Every fitting skill is invoked, not just the first one.
    /// </summary>
    public void CheckSkills()
    {
        foreach (Skill skill in _skills)
        {
            if (skill.IsFit(_queue))
            {
                InvokeSkill(skill.GetSkillID());
            }
        }
    }

    /// <summary>
    /// Counts how many of the newest entries equal the newest one. A queue of 2, 5, 5, 5 (oldest
    /// first) gives 3, and an empty queue returns 1.
    /// </summary>
    public int GetRepeatCount() {
        int number = 1;
        int temp = 0;
        if (_queue.Count <= 0) {
            return number;
        }
        
        int i = 0 ;
        // Copies the queue, oldest first, into the array created in Start so entries can be read
        // by index.
        foreach (int bb in _queue)
        {
            _tempArray[i++] = bb;
        }
        temp = _tempArray[ _queue.Count - 1 ];
        
        for (i = _queue.Count - 2 ; i >= 0;i-- ) {
            if (_tempArray[ i] != temp) {
                break;
            }
            number ++ ;
        }
        return number;
        
        

    }
	
    public void InvokeSkill(int skillID)
    {
        GameObject[] effects = { skillEffectFirePrefab, skillEffectWaterPrefab, skillEffectWoodPrefab, skillEffectStonePrefab,
            skillEffectMetalPrefab, skillEffectBlackPrefab, skillEffectWhitePrefab };
        // Skill IDs 1 to 7 index the prefabs in declared order, fire through white. The effect is
        // parented here at zero position and unit scale.
        GameObject effect = (GameObject) Instantiate(effects[skillID - 1]);
        effect.transform.parent = this.transform;
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 0, 0);
    }

    class Skill
    {
        private int _skillID;
        private int _typeCount;
        private int[] _skillTypes;
        private int[] _tempArray;

        /// <summary>
        /// Only the first count values of arr are kept. arr must hold at least that many values,
        /// and count cannot exceed QUEUE_SIZE.
        /// </summary>
        public Skill(int skillID, int count, params int[] arr)
        {
            _skillID = skillID;
            _typeCount = count;
            _skillTypes = new int[QUEUE_SIZE];
            _tempArray = new int[QUEUE_SIZE];
            for (int i = 0; i < count; i++)
            {
                _skillTypes[i] = arr[i];
            }
        }

        /// <summary>
        /// Returns false if the queue is shorter than the pattern. Otherwise it compares the
        /// pattern's first value with the newest entry, the second with the next newest, and so on.
        /// A queue of 3, 1, 1 (oldest first) fits the pattern 1, 1 after two steps.
        /// </summary>
        public bool IsFit(Queue queue)
        {
            if (queue.Count < _typeCount)
            {
                return false;
            }
            int index = 0;
            int i = 0;
            foreach (int bb in queue)
            {
                _tempArray[i++] = bb;
            }
            for (i = queue.Count - 1; i >= 0; i--)
            {
                if (_tempArray[i] != _skillTypes[index])
                {
                    return false;
                }
                index++;
                if (index == _typeCount)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetSkillID()
        {
            return _skillID;
        }
    }
}
