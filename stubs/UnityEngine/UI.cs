// Stand-in for the Unity engine's UI components: only the members that the scripts and the start
// call.
using System;

namespace UnityEngine.UI {

public class Graphic : Behaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class Text : Graphic {
	public string text = "";
}

public class Image : Graphic {
	public Sprite sprite;
}

public struct ColorBlock {
	public Color normalColor, highlightedColor;
}

public class Button : Behaviour {
	public ColorBlock colors;
	// Set by the start, as the scene's click listeners.
	public Action onClick;
}

public class CanvasScaler : Behaviour {
	public float scaleFactor = 1;
}

public class GraphicRaycaster : Behaviour {
}
}
