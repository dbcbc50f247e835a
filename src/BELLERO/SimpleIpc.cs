/*
 * Receives WM_COPYDATA through a native window whose caption is Name, so a sender can find it by
 * title. Each payload is copied into a SimpleIpcData and queued. A posted WM_USER then raises
 * Receive later, after the sender's SendMessage has returned. CreateMessageOnlyWindow must run
 * before anything can arrive. ChangeMessageFilter admits the two messages across privilege levels
 * and runs its work once per process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace BELLERO
{
	// 一方は、Message Only Window 他方は、EnumWindows + AppClassName + GetWindowText で特定する
	// GetWindowText でタイトルを特定して、ウィンドウハンドルを特定して SendMessage する
	public class SimpleIpc : NativeWindow
	{
		#region field
		public string Name;
		/// <summary>
		/// The private notification message this window posts to itself; ChangeMessageFilter also
		/// admits it.
		/// </summary>
		const WM Msg = WM.USER;
		public EventHandler Receive;

		bool _isCreatedWindow = false;
		const uint MSGFLT_ADD = 1;
		const uint MSGFLT_REMOVE = 2;
		static bool changeMessageFilterCalled = false;
		#endregion
		#region static
		public static void ChangeMessageFilter()
		{
			// 1回だけ呼べば良い。
			if ( changeMessageFilterCalled )
			{
				return;
			}
			// Set before the attempt, so a failed attempt is never retried.
			changeMessageFilterCalled = true;
			// 管理者権限が降りていた場合、降りているほうがハンドルを操作できず、
			// 降りていない側はハンドルが操作できてしまう。そのため、両者でハンドルを操作できるように緩める。
			// UAC で警告ダイアログが出ることもない。
			try
			{
				// The export is looked up at run time, so the code still runs where
				// ChangeWindowMessageFilter is absent. A failed lookup, or a null delegate, ends
				// in the catch.
				using ( DllLoader loader = new DllLoader( "user32.dll" ) )
				{
					ChangeWindowMessageFilterD func = loader.GetDelegate( "ChangeWindowMessageFilter", typeof( ChangeWindowMessageFilterD ) ) as ChangeWindowMessageFilterD;
					func( (uint)WM.COPYDATA, MSGFLT_ADD );
					func( (uint)WM.USER, MSGFLT_ADD );
				}
			}
			catch
			{
				// >= Win7 ではないので、この操作はできなかった
			}
		}
		delegate bool ChangeWindowMessageFilterD( uint message, uint dwflag );
		#endregion
		#region property
		public Queue<SimpleIpcData> Queue = new Queue<SimpleIpcData>();
		#endregion
		#region init/term
		public SimpleIpc( string name )
		{
			this.Name = name;
		}
		/// <summary>
		/// The finalizer releases the window only if it was created and not already destroyed.
		/// </summary>
		~SimpleIpc()
		{
			DestroyMessageOnlyWindow();
		}
		/// <summary>
		/// No Parent is set, so this creates a zero-size top-level window whose Caption carries
		/// Name for senders to match.
		/// </summary>
		public void CreateMessageOnlyWindow()
		{
			CreateParams cp = new CreateParams();
			cp.Caption = Name;
			cp.X = 0;
			cp.Y = 0;
			cp.Height = 0;
			cp.Width = 0;
			cp.Style = (int)WindowStyles.WS_BORDER;
			CreateHandle( cp );
			_isCreatedWindow = true;
		}
		/// <summary>
		/// Clears the flag after destroying the handle, so repeated calls do nothing.
		/// </summary>
		public void DestroyMessageOnlyWindow()
		{
			if ( !_isCreatedWindow )
			{
				return;
			}
			base.DestroyHandle();
			_isCreatedWindow = false;
		}
		#endregion
		#region method
		// データ受信
		protected virtual void OnReceive( EventArgs args )
		{
			if ( Receive != null )
			{
				Receive( this, args );
			}
		}
		#endregion
		/// <summary>
		/// base.WndProc runs first for every message, then the two IPC messages are handled.
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			base.WndProc( ref m );
			if ( m.Msg == (uint)WM.COPYDATA )
			{
				// データを貯める
				COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure( m.LParam, typeof( COPYDATASTRUCT ) );
				SimpleIpcData d = new SimpleIpcData();
				d.Type = cds.dwData;
				d.Data = new byte[cds.cbData];
				// cbData is unsigned. Lengths above int.MaxValue are dropped without queuing,
				// since Marshal.Copy takes an int count.
				if ( int.MaxValue < cds.cbData )
				{
					return;
				}
				// The copy must happen during this message, because lpData is valid only until the
				// sender's SendMessage returns.
				Marshal.Copy( cds.lpData, d.Data, 0, (int)cds.cbData );
				Queue.Enqueue( d );
				// Activated に切り替わるのを待ってもらう
				WinApi.PostMessage( this.Handle, Msg, IntPtr.Zero, IntPtr.Zero );
				return;
			}
			// Any WM_USER reaching this window raises Receive, even when nothing was queued, so
			// handlers may find Queue empty.
			if ( m.Msg == (uint)Msg )
			{
				// イベント発行
				OnReceive( EventArgs.Empty );
				return;
			}
		}
	}
}
