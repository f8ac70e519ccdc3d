// Stand-in for NGUI 2.x: widgets (label, sprite, texture), panel, root, camera statics, NGUITools and NGUIMath.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] Color mColor = Color.white;
	[SerializeField] Material mMat;
	[SerializeField] Texture mTex;
	public Pivot pivot = Pivot.Center;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public Material material { get { if (mMat == null) mMat = new Material(); return mMat; } set { mMat = value; } }
	public Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; } }
	public virtual Vector2 relativeSize { get { return new Vector2(1f, 1f); } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mStringID;
	public bool password;
	public int lineWidth;

	// A label draws no NUL: the fixed-size name fields of the replies end in them.
	public string text { get { return mText; } set { mText = (value ?? "").Replace("\0", ""); } }

	public int StringID
	{
		get { return mStringID; }
		set
		{
			mStringID = value;
			if (value > 0) text = CommonTextData.I.getGameText(value);
		}
	}

	// Printed size in font-size units: half a unit per narrow glyph, one per wide glyph, wrapped at lineWidth.
	public override Vector2 relativeSize
	{
		get
		{
			float limit = (lineWidth > 0 && transform.localScale.x > 0f) ? lineWidth / transform.localScale.x : float.MaxValue;
			float width = 0f, line = 0f;
			int lines = 1;
			foreach (char c in Regex.Replace(mText, @"\[([0-9a-fA-F]{6}|-)\]", ""))
			{
				if (c == '\n') { lines++; line = 0f; continue; }
				float w = c < 0x1100 ? 0.5f : 1f;
				if (line + w > limit && line > 0f) { lines++; line = 0f; }
				line += w;
				if (line > width) width = line;
			}
			return new Vector2(width, lines);
		}
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIWidget { }

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public float alpha = 1f;
}

/// <summary>
/// manualHeight is only stored and nothing here scales the root. NGUI's UIRoot sets its transform's
/// scale from the screen height or manualHeight.
/// </summary>
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UIAnchor : MonoBehaviour { }

/// <summary>
/// This stub has only the two statics and casts no rays. NGUI's UICamera raycasts mouse and touches
/// and sends OnPress, OnClick, OnHover and OnDrag to what they hit.
/// </summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
}

public static class NGUITools
{
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
	}

	public static int RandomRange(int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// The first T on the object itself, without the scene stand-in adding a missing one.
	internal static T Own<T>(GameObject go) where T : Component
	{
		T[] all = go.GetComponents<T>();
		return all.Length > 0 ? all[0] : null;
	}
}

public static class NGUIMath
{
	// Bounds of the widgets under root, in root's local space; a widget spans relativeSize around its pivot.
	public static Bounds CalculateRelativeWidgetBounds(Transform root)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>())
		{
			Vector2 size = w.relativeSize;
			int p = (int)w.pivot;
			float x0 = -(p % 3) * 0.5f * size.x, y0 = (p / 3) * 0.5f * size.y;
			float[] xs = { x0, x0 + size.x }, ys = { y0, y0 - size.y };
			foreach (float x in xs)
				foreach (float y in ys)
				{
					Vector3 v = new Vector3(x, y, 0f);
					// Points are carried up by local position and scale only, which leaves out
					// rotation. NGUI's goes through the transforms' matrices, which include it.
					for (Transform t = w.transform; t != root && t != null; t = t.parent)
					{
						Vector3 s = t.localScale, o = t.localPosition;
						v = new Vector3(o.x + v.x * s.x, o.y + v.y * s.y, o.z + v.z * s.z);
					}
					if (!any) { min = max = v; any = true; }
					min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
					max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
				}
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}
}
