/*
 * Switches a WinForms window between its normal layout and a borderless window that covers one
 * whole screen, and remembers the bounds to restore. The constructor hooks the form's move and
 * resize events, so NormalBounds follows the window only while it is in the Normal state and not
 * fullscreen. SetFullscreen saves the border style, window state and TopMost on entry, puts them
 * back on exit, and raises IsFullscreenChanged after each real switch. RestoreSettings and
 * StoreSettings carry NormalBounds, the maximized flag and the fullscreen flag to and from a
 * WindowSetting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BELLERO
{
	public class FullscreenManager
	{
		bool fullscreen;
		/// <summary>
		/// Form.TopMost as captured on entering fullscreen and put back on leaving;
		/// TopMostOnFullscreen also reads it to decide whether turning that option off may clear
		/// Form.TopMost.
		/// </summary>
		bool topMost;
		bool topMostOnFullscreen;
		FormBorderStyle styleBeforeFullscreen;
		FormWindowState stateBeforeFullscreen;
		Form form;
		/// <summary>
		/// Last bounds seen while the window was Normal and not fullscreen; it is the restore
		/// target on leaving fullscreen and the value that gets stored.
		/// </summary>
		public Rectangle NormalBounds;
		
		public event EventHandler IsFullscreenChanged;

		public FullscreenManager(Form form)
		{
			this.form = form;
			this.NormalBounds = form.Bounds;
			form.LocationChanged += LocationChanged;
			form.SizeChanged += SizeChanged;
		}

		public Form Form { get {return form; } }
		
		public bool IsFullscreen 
		{
			get { return fullscreen; }
			set { SetFullscreen(value); }
		}

		public bool TopMost
		{
			get { return topMost; }
			set { topMost = value; }
		}

		public bool TopMostOnFullscreen
		{
			get { return topMostOnFullscreen; }
			// Takes effect at once when already fullscreen: true forces the form on top, and false
			// clears it unless the window was on top before fullscreen. Outside fullscreen only
			// the flag changes, and it is applied on the next entry.
			set { 
				topMostOnFullscreen = value; 
				if (fullscreen && topMostOnFullscreen) {
					form.TopMost = true;
				}
				else if (fullscreen && !topMostOnFullscreen && !topMost) {
					form.TopMost = false;
				}
			}
		}

		public void FlipFullscreen() {
			IsFullscreen = ! IsFullscreen;
		}

		public void SetFullscreen(bool fullscreen) 
		{
			// A call with the current state returns early, so the saved state is not overwritten
			// and no event is raised.
			if (this.fullscreen == fullscreen) return;
			
			if (fullscreen) {
				// The flag is set before any layout change so the move and size handlers ignore
				// the full-screen bounds instead of recording them as NormalBounds.
				this.fullscreen = fullscreen;

				stateBeforeFullscreen = form.WindowState;
				styleBeforeFullscreen = form.FormBorderStyle;
				topMost = form.TopMost;
				
				form.FormBorderStyle = FormBorderStyle.None;
				
				// A maximized or minimized window is first returned to Normal so the bounds
				// assigned below apply; its earlier state was already saved for restore.
				if (form.WindowState != FormWindowState.Normal)
				{
					form.WindowState = FormWindowState.Normal;
				}
				
				// Picks the screen that holds the largest part of the current bounds, so the
				// window fills the monitor it is mostly on.
				Screen s = Screen.FromRectangle(form.Bounds);
				if (topMostOnFullscreen) form.TopMost = true;
				form.Bounds = s.Bounds;
			} else {
				// Restore state
				if (form.TopMost != topMost) form.TopMost = topMost;
				form.WindowState = stateBeforeFullscreen;
				form.FormBorderStyle = styleBeforeFullscreen;
				form.Bounds = NormalBounds;
				// Cleared only after NormalBounds is reapplied, so events raised while restoring
				// do not overwrite it.
				this.fullscreen = fullscreen;
			}
			
			// Notify change
			if (IsFullscreenChanged != null) IsFullscreenChanged.Invoke(this, EventArgs.Empty);
		}

		void LocationChanged (object sender, EventArgs e)
		{
			if (form.WindowState == FormWindowState.Normal && (! IsFullscreen)) {
				NormalBounds = form.Bounds;
			}
		}

		void SizeChanged (object sender, EventArgs e)
		{
			if (form.WindowState == FormWindowState.Normal && (! IsFullscreen)) {
				NormalBounds = form.Bounds;
			}
		}

		public void RestoreSettings(WindowSetting setting) {
			// Saved bounds are used only if SizeUtil.IsSize accepts them, and are forced inside
			// the current desktop bounds. Assigning Bounds while Normal also refreshes
			// NormalBounds through the handlers before fullscreen or maximize is applied.
			if (SizeUtil.IsSize(setting.NormalBounds)) {
				form.Bounds = SizeUtil.ForceInside(setting.NormalBounds, FormUtil.DesktopBounds());
			}
			if (setting.IsFullscreen) {
				SetFullscreen(true);
			} else if (setting.IsMaximized) {
				form.WindowState = FormWindowState.Maximized;
			}
		}

		public void StoreSettings(WindowSetting setting) {
			// NormalBounds is stored rather than form.Bounds, so a maximized or fullscreen window
			// saves its restore rectangle.
			setting.IsMaximized = form.WindowState == FormWindowState.Maximized;
			setting.IsFullscreen = IsFullscreen;
			setting.NormalBounds = NormalBounds;
		}
	}

}
