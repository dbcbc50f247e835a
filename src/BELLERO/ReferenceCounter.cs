/*
 * Raises an ICounter on construction and lowers it on Dispose, so a using block holds the count
 * for its scope.
 */
using System;

namespace BELLERO
{
	public class ReferenceCounter : IDisposable
	{
		#region field
		protected ICounter counter;
		#endregion
		#region init/term
		public ReferenceCounter( ICounter counter )
		{
			this.counter = counter;
			this.counter.Increment();
		}
		public void Dispose()
		{
			this.counter.Decrement();
		}
		#endregion
	}
}
