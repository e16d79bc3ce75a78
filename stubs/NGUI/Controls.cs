// Stand-in for NGUI's input controls (UIButtonColor, UIButton, UIToggle, UISlider, UIInput, UICamera): each keeps its state (an input shows its text on its label); the host sets UICamera.selectedObject for a tap.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Disabled }

	public Color hover = Color.white;
	State mState = State.Normal;

	public State state { get { return mState; } }

	public void SetState(State state, bool immediate)
	{
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	public void Set(bool state)
	{
		value = state;
	}
}

public class UISlider : MonoBehaviour
{
	public float value = 1f;
}

public class UIInput : MonoBehaviour
{
	/// <summary>The label that shows what was typed (the scene wires it).</summary>
	public UILabel label;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value; if (label != null) label.text = value; }
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>The object the last tap or click went to; the host sets it for the frame of a tap.</summary>
	public static GameObject selectedObject;
}
