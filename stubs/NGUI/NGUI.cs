// Stand-in for the NGUI kit's widgets that the scripts use (UILabel, UISlider, UIPopupList,
// UITexture): plain components holding their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIPopupList : MonoBehaviour
{
    /// <summary>The list whose change event is running.</summary>
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public string value;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}
