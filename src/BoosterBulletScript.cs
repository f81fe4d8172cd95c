/*
 * Animates a booster icon that waits, flies to a target object, and credits one booster when it
 * arrives. Start picks the sprite from BoosterIndex and hides it. Update then counts frames
 * through a wait of DelayFrame*3 frames and a flight of FLY_FRAMES frames. On the frame after that
 * it destroys the icon, adds the booster and spawns a star effect. BoosterIndex and DelayFrame
 * must be set before Start, and SetStartEndTarget before the first flight frame, because Update
 * reads endObj from then on.
 */
using UnityEngine;

public class BoosterBulletScript : MonoBehaviour
{
    public const int FLY_FRAMES = 30;

    private int boosterIndex = 1;
    private int delayFrame;
    private GameObject startObj;
    private GameObject endObj;
    private int frameIndex;

    private UISprite _sprite;

    public int BoosterIndex
    {
        get
        {
            return boosterIndex;
        }
        set
        {
            boosterIndex = value;
        }
    }

    public int DelayFrame
    {
        get
        {
            return delayFrame;
        }
        set
        {
            delayFrame = value;
        }
    }

	void Start ()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;

        // Indexes 1 to 5 pick a sprite; any other value leaves the sprite name the component
        // already has.
        switch (boosterIndex)
        {
            case 1:
                _sprite.spriteName = "PropItem1";
                break;

            case 2:
                _sprite.spriteName = "PropItem2";
                break;

            case 3:
                _sprite.spriteName = "PropItem3";
                break;

            case 4:
                _sprite.spriteName = "PropItem4";
                break;

            case 5:
                _sprite.spriteName = "PropItem5";
                break;
        }

        _sprite.MakePixelPerfect();

        // Set after MakePixelPerfect, so the icon ends up 60 by 60 whatever the sprite's own size.
        _sprite.transform.localScale = new Vector3(60, 60, 1);

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 30);
        _sprite.depth = 200;

        // Hidden for the whole wait phase; Update shows it once flight begins.
        _sprite.alpha = 0;
	}
	
	void Update () 
    {
        frameIndex += 1;

        if (frameIndex < delayFrame * 3)
        {
            // 等待layer周期
        }
        else if (frameIndex >= FLY_FRAMES + delayFrame * 3)
        {
            // Destroy takes effect after this frame, so the lines below still run.
            Destroy(gameObject);

            GameBottomBannerView.GetInstance().AddBoostByNumberEx(boosterIndex, 1);

            GameObject gmj = Instantiate(GameTopBannerView.GetInstance().gatherStarPrefab) as GameObject;
            gmj.transform.parent = GameBottomBannerView.GetInstance().transform;
            gmj.transform.localScale = new Vector3(1f, 1f, 1f);
            gmj.transform.position = new Vector3(endObj.transform.position.x, endObj.transform.position.y, endObj.transform.position.z - 0.2f);
        }
        else
        {
            _sprite.alpha = 1;

            // Each frame covers 1/remaining of the gap, so the icon lands exactly on endObj on the
            // last flight frame and follows it if it moves. With DelayFrame 2, flight spans
            // frameIndex 6 to 35, so the divisor runs from 30 down to 1 and is never 0 in this
            // branch.
            Vector3 nextStep = (endObj.transform.position - transform.position) / (FLY_FRAMES + delayFrame * 3 - frameIndex);
            transform.position += nextStep;
        }
	}

    public void SetStartEndTarget(GameObject obj1, GameObject obj2)
    {
        startObj = obj1;
        endObj = obj2;
    }
}
