/*
 * Static helpers for WinForms code. They cover anchor presets, moving and resizing controls with
 * clamping, screen geometry across monitors, filling and selecting ComboBox items, parsing control
 * text into numbers, walking control trees, and placing forms against a screen. Parse failures are
 * rethrown as ControlException carrying the offending control. All members are stateless.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

using BELLERO.Properties;

namespace BELLERO
{
/// <summary>
/// Summary description for FormUtil.
/// </summary>
public class FormUtil
{
	//-------------------------------------------------------------------------
	// AnchorStyles
	//-------------------------------------------------------------------------

	public static readonly AnchorStyles	AnchorStylesAll =
		AnchorStyles.Top    | AnchorStyles.Bottom |
		AnchorStyles.Left   | AnchorStyles.Right;
	/// <summary>
	/// Bottom is left out, so the control stretches horizontally but keeps its height.
	/// </summary>
	public static readonly AnchorStyles	AnchorStylesTop =
		AnchorStyles.Top   |                       
		AnchorStyles.Left  | AnchorStyles.Right;

	public static readonly AnchorStyles	AnchorStylesLeft =
		AnchorStyles.Top    | AnchorStyles.Bottom |
		AnchorStyles.Left;
	public static readonly AnchorStyles	AnchorStylesRight =
		AnchorStyles.Top    | AnchorStyles.Bottom |
		AnchorStyles.Right;

	//-------------------------------------------------------------------------
	// 本体
	//-------------------------------------------------------------------------
	static public void Offset(Control control, int x, int y) {
		// Location is a struct, so a copy is changed and assigned back; assigning
		// control.Location.X directly would not compile.
		Point    pos;

		pos   = control.Location;
		pos.X += x;
		pos.Y += y;
		control.Location  = pos;
	}

	static public void OffsetSize(Control control, int x, int y) {
		Size    size;

		size       = control.Size;
		size.Width  += x;
		size.Height += y;

		// Width and height are clamped at zero. For example, a width of 10 with x = -15 gives 0.
		if (size.Width < 0)
			size.Width = 0;
		if (size.Height < 0)
			size.Height = 0;

		control.Size = size;
	}

	static public Rectangle DesktopBounds() {
		Screen[]    screens = Screen.AllScreens;
		int         num     = screens.Length;

		if (num == 0)
			return new Rectangle(0, 0, 0, 0);

		// The result is the union of all screen bounds. Screens at (0,0,1920,1080) and
		// (1920,0,1280,1024) give (0,0,3200,1080). With no screens it returns an empty rectangle.
		Rectangle   rect = screens[0].Bounds;
		for (int i = 1; i < num; ++i) {
			rect = Rectangle.Union(rect, screens[i].Bounds);
		}
		return rect;
	}

	/// <summary>
	/// Gets the size of the biggest screen.
	/// </summary>
	static public Size MaxScreenSize() {
		Screen[]    screens = Screen.AllScreens;
		int         num     = screens.Length;

		if (num == 0)
			return new Size(0, 0);

		Size        size    = screens[0].Bounds.Size;
		for (int i = 1; i < num; ++i) {
			// Width and height are maximized separately, so the result may match no single screen:
			// 1920x1080 and 1280x1440 give 1920x1440.
			size.Width  = Math.Max(screens[i].Bounds.Width,  size.Width);
			size.Height = Math.Max(screens[i].Bounds.Height, size.Height);
		}
		return size;
	}

	static public bool AnyMouseButtonPushed()
	{
		MouseButtons	buttons;

		buttons = Control.MouseButtons;
		// Only the left, right and middle buttons are tested; the extra X buttons are ignored.
		if ((buttons & MouseButtons.Left) != 0) {
			return true;
		}
		if ((buttons & MouseButtons.Right) != 0) {
			return true;
		}
		if ((buttons & MouseButtons.Middle) != 0) {
			return true;
		}
		return false;
	}

	static public void SelectStringExact(ComboBox control, string s) {
		// FindStringExact returns -1 when nothing matches, which clears the selection.
		control.SelectedIndex =  control.FindStringExact(s);
	}

	public static void AddFontNames(ComboBox control) {
		FontFamily[]	families = FontFamily.Families;
		foreach (FontFamily family in families) {
			// Families lacking a regular style are skipped.
			if (family.IsStyleAvailable(FontStyle.Regular)) {
				control.Items.Add(family.Name);
			}
		}
	}

	static public void AddValues<T>(
		ComboBox control, IEnumerable<T> values) {
		foreach (T s in values) {
			control.Items.Add(s.ToString());
		}
	}

	static public void AddInts(ComboBox control, int[] values) {
		foreach (int s in values) {
			control.Items.Add(s.ToString());
		}
	}

	//--------------------------------------------------------------------------------
	// Space
	//--------------------------------------------------------------------------------

	static public void SubPadding(ref Rectangle rect, Padding padding) {
		// For example, rect (0,0,100,50) with padding 10 on every side becomes (10,10,80,30).
		// Width and height are clamped at zero.
		rect.X += padding.Left;
		rect.Y += padding.Top;
		rect.Width  -= padding.Left + padding.Right;
		rect.Height -= padding.Top + padding.Bottom;
		if (rect.Width < 0) {
			rect.Width = 0;
		}
		if (rect.Height < 0) {
			rect.Height = 0;
		}
	}

	//-------------------------------------------------------------------------
	// data
	//-------------------------------------------------------------------------

	static public int ParseInt(Control ctrl) {
		try {
			return int.Parse(ctrl.Text);
		} catch (Exception e) {
			// Any parse error, such as empty, non-numeric or overflowing text, is rethrown with
			// the control attached.
			throw new ControlException(ctrl, e.Message, e);
		}
	}

	static public int ParseInt(Control ctrl, int min, int max) {
		try {
			int	val = int.Parse(ctrl.Text);
			// The range ControlExceptions thrown here are caught by the catch below and wrapped
			// again, keeping their message.
			if (val < min) {
				throw new ControlException(ctrl,
					string.Format(Resources.StringNumberTooSmall, min));
			}
			if (val > max) {
				throw new ControlException(ctrl,
					string.Format(Resources.StringNumberTooLarge, max));
			}
			return val;
		} catch (Exception e) {
			throw new ControlException(ctrl, e.Message, e);
		}
	}

	static public long ParseLong(Control ctrl) {
		try {
			return long.Parse(ctrl.Text);
		} catch (Exception e) {
			throw new ControlException(ctrl, e.Message, e);
		}
	}

	static public int NoFromKeys(Keys key) {
		if (key >= Keys.D0 && key <= Keys.D9) {
			// Top-row and keypad digits map to 0–9, for example D7 gives 7 and NumPad3 gives 3.
			// Every other key gives -1.
			return (int)(key - Keys.D0);
		} else if (key >= Keys.NumPad0 && key <= Keys.NumPad9) {
			return (int)(key - Keys.NumPad0);
		}
		else
			return -1;
	}

	static public Control HitTest(Control.ControlCollection controls, Point pos) {
		// pos must be in the parent's client coordinates, since Bounds is parent-relative. The
		// first visible match in collection order is returned, or null if none.
		foreach (Control control in controls) {
			if (!control.Visible)
				continue;
			if (control.Bounds.Contains(pos))
				return control;
		}
		return null;
	}

	static public bool Capture(IEnumerable<Control> controls) {
		foreach (Control control in controls) {
			if (control.Capture)
				return true;
		}
		return false;
	}

	public static List<Control> GetComponents(Control control) {
		List<Control> l = new List<Control>();

		// The result is in pre-order and includes the control itself, whereas GetDescendants
		// excludes it.
		l.Add(control);
		foreach (Control c in control.Controls) {
			l.AddRange(GetComponents(c));
		}
		return l;
	}

	public static List<Control> GetDescendants(Control control) {
		List<Control> l = new List<Control>();

		foreach (Control c in control.Controls) {
			l.Add(c);
			l.AddRange(GetDescendants(c));
		}
		return l;
	}

	public static Rectangle[] GetBounds(IList<Control> controls) {
		int num = controls.Count;
		Rectangle[] rects = new Rectangle[num];

		for (int i = 0; i < num; ++i) {
			rects[i] = controls[i].Bounds;
		}
		return rects;
	}

	//-------------------------------------------------------------------------
	// フォームをつかむ
	// 複数のディスプレイにまたがるようなことがないように調整する
	//-------------------------------------------------------------------------

	/// <summary>
	/// 左上を指定してフォームを移動する
	/// </summary>
	static public void MoveFormLeftTop(Control control, Point pt)
	{
		Rectangle	bounds, screen;

		bounds = new Rectangle(pt, control.Size);
		// The screen is the one currently holding the control, not the one under pt. Both
		// rectangles go to SizeUtil.Bound before the location is applied.
		screen = Screen.FromControl(control).Bounds;
		SizeUtil.Bound(ref bounds, screen);
		control.Location = bounds.Location;
	}

	/// <summary>
	/// 右上を指定してフォームを移動する
	/// </summary>
	public static void MoveFormRightTop(Control control, Point pt) {
		// Converts the right edge to a left edge by subtracting the control's width.
		MoveFormLeftTop(control, new Point(pt.X - control.Width, pt.Y));
	}

	//--------------------------------------------------------------------------------
	// Control
	//--------------------------------------------------------------------------------
	public static TabPage ParentTab(Control control) {
		// The walk starts with the control itself, so a TabPage passed in is returned as is.
		while (control != null) {
			TabPage page = control as TabPage;
			if (page != null) {
				return page;
			}
			control = control.Parent;
		}
		return null;
	}


	// TrackBar
	public static void SetTrackbarValue(TrackBar tb, int value) {
		// Out-of-range values are clamped, because TrackBar.Value throws outside Minimum..Maximum.
		// With a range of 0..10, 15 becomes 10.
		if (value > tb.Maximum)
			value = tb.Maximum;
		if (value < tb.Minimum)
			value = tb.Minimum;
		tb.Value = value;
	}
}


}
