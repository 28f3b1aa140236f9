/*
 * Wraps an unmanaged settings block. MaximumNumberOfIterations reads and writes the block's first
 * int in place, and GetUnmanaged hands the raw pointer to code inside the assembly.
 */
using System;

namespace Rendario.AutoStar.Tasks.Smali{
	public partial class CenterC2ApertureTaskSettings : System.IDisposable
	{
		private unsafe Rendario.AutoStar.Tasks.Smali.Unmanaged.ICenterC2ApertureTask.Settings *m_pUnmanaged;

		internal unsafe Rendario.AutoStar.Tasks.Smali.Unmanaged.ICenterC2ApertureTask.Settings *GetUnmanaged()
		{
			return m_pUnmanaged;
		}

		public unsafe int MaximumNumberOfIterations
		{
			get
			{
				// The count lives at offset zero of the block, so a set is seen by any code
				// holding the same pointer.
				return *(int *)m_pUnmanaged;
			}
			set
			{
				*(int *)m_pUnmanaged = value;
			}
		}

		protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Only an explicit Dispose reaches eeb.
				eeb();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
