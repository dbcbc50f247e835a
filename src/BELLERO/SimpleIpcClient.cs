using System;
using System.Collections.Generic;
using System.Text;

namespace BELLERO
{
	/// <summary>
	/// One message for SimpleIpc: Type travels as COPYDATASTRUCT.dwData, Data as its block.
	/// </summary>
	public class SimpleIpcData
	{
		public IntPtr Type;
		public byte[] Data;

		public void SerializeString(string text)
		{
			Data = Encoding.Unicode.GetBytes(text);
		}

		public string DeserializeString()
		{
			return Encoding.Unicode.GetString(Data);
		}
	}

	/// <summary>
	/// The sending side of SimpleIpc: finds the top-level windows titled with the channel name and
	/// sends them the data as WM_COPYDATA.
	/// </summary>
	public class SimpleIpcClient
	{
		public string Name;
		/// <summary>
		/// The sender's window, passed as wParam; may be zero.
		/// </summary>
		protected IntPtr handle;

		public SimpleIpcClient(string name, IntPtr handle)
		{
			this.Name = name;
			this.handle = handle;
		}

		/// <summary>
		/// Sends data to at most count receivers and returns how many it was sent to.
		/// </summary>
		public int Call(SimpleIpcData data, int count)
		{
			List<IntPtr> dests = FindWindows(count);
			using (HGlobal block = new HGlobal(data.Data))
			{
				COPYDATASTRUCT cds = new COPYDATASTRUCT();
				cds.dwData = data.Type;
				cds.cbData = (uint)data.Data.Length;
				cds.lpData = block.Ptr;
				using (HGlobal mem = HGlobal.FromStructure(cds))
				{
					foreach (IntPtr dest in dests)
					{
						OnCall(dest, mem);
					}
				}
			}
			return dests.Count;
		}

		protected virtual void OnCall(IntPtr destHandle, HGlobal mem)
		{
			WinApi.SendMessage(destHandle, WM.COPYDATA, handle, mem.Ptr);
		}

		List<IntPtr> FindWindows(int count)
		{
			List<IntPtr> found = new List<IntPtr>();
			StringBuilder title = new StringBuilder(Name.Length + 2);
			WinApi.EnumWindows(delegate(IntPtr hWnd, IntPtr lParam)
			{
				title.Length = 0;
				WinApi.GetWindowText(hWnd, title, title.Capacity);
				if (title.ToString() == Name)
				{
					found.Add(hWnd);
				}
				// Returning false stops the enumeration once enough windows are found.
				return found.Count < count;
			}, IntPtr.Zero);
			return found;
		}
	}
}
