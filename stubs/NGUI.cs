// Stand-in for the NGUI plug-in: widgets (UILabel, UISprite), UIButton with its onClick handlers,
// UIPanel and UIScrollBar.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    string shown = "";
    /// <summary>NGUI keeps a null text as "".</summary>
    public string text { get => shown; set => shown = value ?? ""; }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    float fill = 1f;
    public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0f, 1f); }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }
    public void Execute() => callback();
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIPanel : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
    float current;
    public float value { get => current; set => current = Mathf.Clamp(value, 0f, 1f); }
}
