// Stand-in for NGUI: the widgets' fields that the scripts set, each widget a MonoBehaviour.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}
