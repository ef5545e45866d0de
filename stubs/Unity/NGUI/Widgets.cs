// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UI2DSprite, UITexture, UIPanel, UIButton, UIInput, UICamera): not the real NGUI.
// They hold their values; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mNativeWidth = -1, mNativeHeight = -1;

    public virtual Color color { get { return mColor; } set { mColor = value; } }
    public virtual float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }

    /// <summary>Sets the size to the art's own. With no art, that is the size the widget had at its first call.</summary>
    public virtual void MakePixelPerfect()
    {
        if (mNativeWidth < 0) { mNativeWidth = mWidth; mNativeHeight = mHeight; }
        mWidth = mNativeWidth;
        mHeight = mNativeHeight;
    }
}

public class UILabel : UIWidget
{
    [SerializeField] protected string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }
    public bool applyGradient = false;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
}

public abstract class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] protected string mSpriteName;
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UI2DSprite : UIBasicSprite
{
    [SerializeField] protected Sprite mSprite;
    public Sprite sprite2D { get { return mSprite; } set { mSprite = value; } }
}

public class UITexture : UIBasicSprite { }

public class UIPanel : MonoBehaviour
{
    [SerializeField] protected float mAlpha = 1f;
    [SerializeField] protected Vector4 mClipRange;
    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
}

public class UIButton : MonoBehaviour
{
    /// <summary>The calls that the inspector lists, made on each click while the button is enabled.</summary>
    public System.Collections.Generic.List<EventDelegate> onClick = new System.Collections.Generic.List<EventDelegate>();
    void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }

    /// <summary>As in NGUI, a disabled button turns its collider off (or itself, without one), so it can't be clicked.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value; else enabled = value;
        }
    }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    [SerializeField] protected string mValue = "";
    string mDefaultText;

    /// <summary>The typed text; the label shows it, or the label's first text when it is empty.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label == null) return;
            if (mDefaultText == null) mDefaultText = label.text;
            label.text = mValue.Length > 0 ? mValue : mDefaultText;
        }
    }
}

public class UICamera : MonoBehaviour
{
    static int mNotifying;

    /// <summary>Sends an NGUI event (OnClick, OnDrag…) to every script on an active object.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying > 10 || go == null || !go.activeInHierarchy) return;
        mNotifying++;
        try { go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver); }
        finally { mNotifying--; }
    }
}
