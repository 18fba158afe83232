// Stand-in for NGUI (outside UI library, small working replacement): widgets keep their values (text, sprite,
// colour, slider, button state) for the host and tests to read; tweens, the spring panel and the grid move
// transforms as NGUI does. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    float fill = 1f;
    public string spriteName = "";
    public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
}

public class UITexture : UIWidget
{
    public Material material;
    public Texture mainTexture { get => material != null ? material.mainTexture : null; set { if (material == null) material = new Material(); material.mainTexture = value; } }
}

// With numberOfSteps > 1 the value snaps to the nearest of that many evenly spaced steps.
public class UISlider : MonoBehaviour
{
    float value = 1f;
    public int numberOfSteps;
    public float sliderValue
    {
        get => numberOfSteps > 1 ? Mathf.Round(value * (numberOfSteps - 1)) / (numberOfSteps - 1) : value;
        set => this.value = Mathf.Clamp01(value);
    }
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
}

// Springs the panel's local position toward target and shifts its clipRange by the opposite amount, so the
// clipped view scrolls; switches itself off on arrival.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = before + (target - before) * (1f - Mathf.Exp(-strength * Time.unscaledDeltaTime));
        if ((after - target).magnitude < 0.5f) { after = target; enabled = false; }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x; cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
    }
}

// Runs its factor from 0 to 1 over duration (unscaled time), forward or back, then sends callWhenFinished to
// eventReceiver (when set) and switches itself off.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;
    int direction = 1;

    public void Play(bool forward) { direction = forward ? 1 : -1; enabled = true; }
    public void Reset() { factor = direction < 0 ? 1f : 0f; Sample(factor); }

    internal void Restart() { factor = 0f; direction = 1; enabled = true; if (duration <= 0f) { Sample(1f); enabled = false; } }

    void Update()
    {
        factor += direction * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f);
        bool end = factor >= 1f || factor <= 0f;
        factor = Mathf.Clamp01(factor);
        Sample(factor);
        if (!end) return;
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tp = go.GetComponent<TweenPosition>();
        if (tp == null) tp = go.AddComponent<TweenPosition>();
        tp.from = go.transform.localPosition; tp.to = pos; tp.duration = duration;
        tp.Restart();
        return tp;
    }

    protected override void Sample(float f) => transform.localPosition = from + (to - from) * f;
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float f) => transform.localScale = from + (to - from) * f;
}

// Lays the active children out in child order: maxPerLine to a line (0: one line), cellWidth by cellHeight apart.
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement;
    public int maxPerLine;
    public float cellWidth = 200f, cellHeight = 200f;

    public void Reposition()
    {
        int x = 0, y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

public static class NGUITools
{
    // The prefab's copy (or a new object) under parent at its origin, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab = null)
    {
        GameObject go = prefab == null ? new GameObject() : (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero; t.localRotation = Quaternion.identity; t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}

public static class NGUIDebug
{
    public static void Log(string text) => Debug.Log(text);
}
