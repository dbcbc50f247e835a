/*
 * Passes open-path requests between processes over SimpleIpc under one shared channel name. The
 * client serializes a path into a SimpleIpcData tagged Open and calls. The server turns each
 * received item into a Data entry on its own Queue.
 */
using System;
using System.Collections.Generic;

namespace BELLERO
{
	public class LocalBrowserIpc : SimpleIpc
	{
		public const string _name = "{D2EF91EA-10EC-40bb-A1DD-A9F16B61476A}";

		public Queue<Data> Queue = new Queue<Data>();

		public LocalBrowserIpc() : base(_name) {
		}

		public class Data {
			public Type Type;
			public object Info;
		}
		
		public enum Type {
			Open = 0
		}

		protected override void OnReceive (System.EventArgs args)
		{
			// Only Open items are kept, with their path deserialized; items of any other type are
			// dropped. The base queue is cleared before base.OnReceive runs, so handlers find the
			// converted items in Queue.
			foreach (SimpleIpcData x in base.Queue)
			{
				Data d = new Data();
				d.Type = (Type)(x.Type.ToInt64());
				
				switch (x.Type.ToInt64()) {
				case (long)Type.Open:
					d.Info = x.DeserializeString();
					Queue.Enqueue(d);
					break;
				}
			}

			base.Queue.Clear();
			base.OnReceive (args);
		}
	}

	public class LocalBrowserIpcClient : SimpleIpcClient
	{
		public LocalBrowserIpcClient() : 
			base(LocalBrowserIpc._name, IntPtr.Zero) {
		}

		public LocalBrowserIpcClient(IntPtr handle) : 
			base(LocalBrowserIpc._name, handle) {
		}
		
		// Return count of message's destination.
		public int Open(string path, int count){
			SimpleIpcData sid = new SimpleIpcData();
			sid.Type = new IntPtr((int)LocalBrowserIpc.Type.Open);
			sid.SerializeString(path);

			return Call(sid, count);
		}
		
		protected override void OnCall (IntPtr destHandle, HGlobal mem)
		{
			base.OnCall (destHandle, mem);
		}
	}
}
