// Stand-in for the NGUI widget kit (not rebuilt): the widgets the scripts use, as plain values;
// there is no renderer.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
	public int depth;
	public void MarkAsChanged() { }
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIFilledSprite : UISprite { }

public class UITexture : UIWidget
{
	public Material material;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public class UIInput : MonoBehaviour { }
