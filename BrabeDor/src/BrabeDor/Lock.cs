using System;
using System.Threading;

namespace BrabeDor
{
	/// <summary>
	/// Holds the monitor of an object from construction until Dispose, for use in a using block.
	/// </summary>
	public sealed class Lock : IDisposable
	{
		private object m_Target;

		public Lock(object target)
		{
			Monitor.Enter(target);
			m_Target = target;
		}

		/// <summary>
		/// Releases the monitor once; later calls do nothing.
		/// </summary>
		public void Dispose()
		{
			if (m_Target != null)
			{
				Monitor.Exit(m_Target);
				m_Target = null;
			}
		}
	}
}
