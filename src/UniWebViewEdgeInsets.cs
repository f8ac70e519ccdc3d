using UnityEngine;
using System;

/// <summary>
/// Specify the edge insets for a `UniWebView`
/// </summary>
/// <description>
/// Use edge insets to specify the UniWebView frame, which is the padding between the given edge and 
/// screen. It is useful to avoid overlapping with the status bar or some entertainment UI in the edge.
/// </description>
[System.Serializable]
public class UniWebViewEdgeInsets : System.Object
{
	/// <summary>
	/// The padding distance to the specific edge of the screen
	/// </summary>
	public int top;
	public int left;
	public int bottom;
	public int right;

	/// <summary>
	/// Basic constructor for a `UniWebViewEdgeInsets`.
	/// </summary>
	/// <param name="aTop">The padding distance to the specific edge of the screen</param>
	/// <param name="aLeft">The padding distance to the specific edge of the screen</param>
	/// <param name="aBottom">The padding distance to the specific edge of the screen</param>
	/// <param name="aRight">The padding distance to the specific edge of the screen</param>
	public UniWebViewEdgeInsets(int aTop,int aLeft,int aBottom,int aRight)
	{
		this.top = aTop;
		this.left = aLeft;
		this.bottom = aBottom;
		this.right = aRight;
	}

	/// <summary>
	/// The hash is the sum of the sides, so (1,0,0,0) and (0,1,0,0) share a hash. Equal insets
	/// still always hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		return (this.top + this.left + this.bottom + this.right).GetHashCode();
	}
	public override bool Equals(System.Object obj)
	{
		// The exact type must match, so a subclass instance never equals a base instance.
		if (obj == null || GetType() != obj.GetType()) {
			return false;
		}
		UniWebViewEdgeInsets inset = (UniWebViewEdgeInsets)obj;
		return top == inset.top && left == inset.left && bottom == inset.bottom && right == inset.right;

	}
	/// <summary>
	/// Dispatches through Equals on the left operand when it is non-null; two nulls are equal. A
	/// null right operand gives false.
	/// </summary>
	public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		if (object.ReferenceEquals(inset1, null)) {
			return object.ReferenceEquals(inset2, null);
		}
		return inset1.Equals(inset2);
	}
	public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		return !(inset1 == inset2);
	}
}
