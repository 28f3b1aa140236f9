/*
 * Holds a pointer to an unmanaged result block. Explicit Dispose passes that pointer to
 * Module1.cmi and then nulls the field. Dispose(false) leaves the pointer untouched.
 */
using System;

namespace Rendario.AutoStar.Tasks.Smali{
	public class CenterC2ApertureTaskResults : System.IDisposable
	{
		private unsafe Rendario.AutoStar.Tasks.Smali.Unmanaged.ICenterC2ApertureTask.Result *m_pUnmanaged;

		private unsafe void ReleaseUnmanaged()
		{
			Unmanaged.ICenterC2ApertureTask.Result *pResults = m_pUnmanaged;
			if (pResults != null)
			{
				global::Module1.cmi(pResults, 1u);
				// Clearing the pointer makes any later Dispose skip the Module1.cmi call.
				m_pUnmanaged = null;
			}
		}

		protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
