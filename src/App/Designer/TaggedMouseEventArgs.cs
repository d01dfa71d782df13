/*
 * Extends a mouse event with a row, column, separate point and an optional BoundsBase tag, with
 * HasTag recording which constructor built it.
 */
using System.Windows.Forms;

namespace App.Designer;

internal class TaggedMouseEventArgs : MouseEventArgs
{
	/// <summary>
	/// Untagged form: row and column are zero, the point copies x and y, and Tag stays null.
	/// </summary>
	public TaggedMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
		: base(button, clicks, x, y, delta)
	{
		row = 0;
		column = 0;
		pointX = x;
		pointY = y;
		hasTag = false;
	}

	/// <summary>
	/// Copies an existing event into the same untagged state.
	/// </summary>
	public TaggedMouseEventArgs(MouseEventArgs e)
		: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
	{
		row = 0;
		column = 0;
		pointX = e.X;
		pointY = e.Y;
		hasTag = false;
	}

	/// <summary>
	/// HasTag is set true even when tag is null; pointX and pointY can differ from x and y.
	/// </summary>
	public TaggedMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int pointX, int pointY, int row, int column, BoundsBase tag)
		: base(button, clicks, x, y, delta)
	{
		this.row = row;
		this.column = column;
		this.pointX = pointX;
		this.pointY = pointY;
		hasTag = true;
		this.tag = tag;
	}

	public int Row
	{
		get
		{
			return row;
		}
	}

	public int Column
	{
		get
		{
			return column;
		}
	}

	public int PointX
	{
		get
		{
			return pointX;
		}
	}

	public int PointY
	{
		get
		{
			return pointY;
		}
	}

	public bool HasTag
	{
		get
		{
			return hasTag;
		}
	}

	public BoundsBase Tag
	{
		get
		{
			return tag;
		}
	}

	private int row;

	private int column;

	private int pointX;

	private int pointY;

	private bool hasTag;

	private BoundsBase tag;
}
