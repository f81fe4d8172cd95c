/*
 * Plays a three-sprite vanish effect at a fixed size, then destroys its own object.
 */
using UnityEngine;

public class GameCubeDisappearAnimScript : MonoBehaviour {

 private UISprite _sprite = null;
 public const int ANIM_SIZE = 90;
 public const int ANIM_FRAME_GAP = 4;
 
 private int frameIndex = 0;
 private int spriteIndex = 1;
	// Use this for initialization
	void Start () {
  _sprite = GetComponent(typeof(UISprite)) as UISprite;
  _sprite.transform.localScale = new Vector3(ANIM_SIZE,ANIM_SIZE,1);
  _sprite.spriteName = "CubeDisappear" + 1;
  frameIndex = 0;
  spriteIndex = 1;
 }
 
	// Update is called once per frame
	void Update () {
   // The sprite advances every fourth frame: frame 4 shows sprite 2, frame 8 shows sprite 3, and
   // frame 12 destroys the object.
   frameIndex ++;
   
   if (frameIndex%ANIM_FRAME_GAP==0)
   {
    spriteIndex++;
    if (spriteIndex > 3)
    {
     Destroy(this.gameObject);
         
     return;
    }
    _sprite.spriteName = "CubeDisappear" + spriteIndex;
    _sprite.transform.localScale = new Vector3(ANIM_SIZE,ANIM_SIZE,1);
   }
  
	}
}
