// Stand-in for NGUI 2.x: layout and scrolling (grid, table, draggable panel and camera) and the Spin example script.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid is laid out only in Start and when Reposition is called. NGUI's also has repositionNow,
/// which lays the grid out again on the next update when set.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool hideInactive = true;

	void Start() { Reposition(); }

	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in UITable.Children(transform, sorted, hideInactive))
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

/// <summary>
/// Rows always go downward here. NGUI's UITable can lay them upward through its direction field and
/// can keep them within a panel.
/// </summary>
public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	public bool hideInactive = true;

	void Start() { Reposition(); }

	internal static List<Transform> Children(Transform parent, bool sorted, bool hideInactive)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent)
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	// Rows downward, each cell as wide as its column's widest child and as tall as its row's tallest, plus padding.
	public void Reposition()
	{
		List<Transform> list = Children(transform, sorted, hideInactive);
		int cols = columns > 0 ? columns : Mathf.Max(list.Count, 1);
		Vector3[] min = new Vector3[list.Count], max = new Vector3[list.Count];
		float[] colW = new float[cols], rowH = new float[(list.Count + cols - 1) / cols];
		for (int i = 0; i < list.Count; i++)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
			Vector3 s = list[i].localScale;
			min[i] = new Vector3(b.min.x * s.x, b.min.y * s.y, 0f);
			max[i] = new Vector3(b.max.x * s.x, b.max.y * s.y, 0f);
			colW[i % cols] = Mathf.Max(colW[i % cols], max[i].x - min[i].x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], max[i].y - min[i].y);
		}
		for (int i = 0; i < list.Count; i++)
		{
			float x = padding.x, y = padding.y;
			for (int c = 0; c < i % cols; c++) x += colW[c] + padding.x * 2f;
			for (int r = 0; r < i / cols; r++) y += rowH[r] + padding.y * 2f;
			list[i].localPosition = new Vector3(x - min[i].x, -y - max[i].y, list[i].localPosition.z);
		}
	}
}

/// <summary>
/// This stub has no drag, momentum or scroll bars, so the panel moves only through ResetPosition,
/// which returns it to where Awake found it. NGUI's places the content by relativePositionOnReset
/// within its bounds.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mStartPos;
	bool mStartKnown;

	void Awake()
	{
		mStartPos = transform.localPosition;
		mStartKnown = true;
	}

	// Scrolls back to where the panel started: the panel moves by d and its clip window by -d, as a drag does.
	public void ResetPosition()
	{
		if (!mStartKnown) return;
		Vector3 d = transform.localPosition - mStartPos;
		transform.localPosition = mStartPos;
		UIPanel panel = NGUITools.Own<UIPanel>(gameObject);
		if (panel == null) return;
		Vector4 clip = panel.clipRange;
		clip.x += d.x;
		clip.y += d.y;
		panel.clipRange = clip;
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float momentumAmount = 35f;
	public Vector2 currentMomentum;
	public bool bPressed;

	public void Press(bool isPressed)
	{
		bPressed = isPressed;
		if (isPressed) currentMomentum = Vector2.zero;
	}

	public void Drag(Vector2 delta)
	{
		Vector3 offset = new Vector3(-delta.x * scale.x, -delta.y * scale.y, 0f);
		transform.localPosition += offset;
		currentMomentum = new Vector2(offset.x, offset.y) * (momentumAmount * 0.01f);
	}

	void Update()
	{
		if (bPressed || (currentMomentum.x == 0f && currentMomentum.y == 0f)) return;
		transform.localPosition += new Vector3(currentMomentum.x, currentMomentum.y, 0f);
		currentMomentum = currentMomentum * Mathf.Clamp01(1f - 9f * Time.deltaTime);
		if (Mathf.Abs(currentMomentum.x) < 0.0001f && Mathf.Abs(currentMomentum.y) < 0.0001f) currentMomentum = Vector2.zero;
	}
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed) { if (enabled && draggableCamera != null) draggableCamera.Press(isPressed); }
	void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}

public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0f, 0.1f);

	void Update()
	{
		transform.localEulerAngles = transform.localEulerAngles + rotationsPerSecond * (360f * Time.deltaTime);
	}
}
