using System;
using System.Threading;

namespace BELLERO
{
	/// <summary>
	/// Work that runs ExecImpl on its own worker thread. The caller polls IsRunning, then reads
	/// Result and Exception; the task itself must not touch any control.
	/// </summary>
	public abstract class Task
	{
		/// <summary>
		/// Set by Terminate; ExecImpl reads it and stops as soon as it can.
		/// </summary>
		protected volatile bool terminated;
		protected Thread thread;
		protected bool result;
		protected Exception exception;

		public abstract bool ExecImpl();

		public bool IsRunning { get { return thread != null && thread.IsAlive; } }
		/// <summary>
		/// What ExecImpl returned; false when it threw or has not finished.
		/// </summary>
		public bool Result { get { return result; } }
		/// <summary>
		/// What ExecImpl threw, or null.
		/// </summary>
		public Exception Exception { get { return exception; } }

		public void Start()
		{
			terminated = false;
			result = false;
			exception = null;
			thread = new Thread(Exec);
			// A background thread never keeps the process alive after the main window closes.
			thread.IsBackground = true;
			thread.Start();
		}

		public void Terminate()
		{
			terminated = true;
		}

		/// <summary>
		/// Blocks until the worker thread ends; returns at once when it never started.
		/// </summary>
		public void Join()
		{
			if (thread != null)
			{
				thread.Join();
			}
		}

		protected void Exec()
		{
			try
			{
				result = ExecImpl();
			}
			catch (Exception e)
			{
				exception = e;
			}
		}
	}
}
