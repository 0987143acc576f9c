// Stand-in for NGUI (the UI kit): the widgets the scripts read and write. A plain stand-in.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public float fillAmount = 1;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}
