/*
 * Implements the coma measurement task as a thin managed shell over native event handler objects.
 * Subscribing or unsubscribing on any of the three events passes the delegate to one shared native
 * handler object. No managed delegate field exists here, so the subscriber lists live only on the
 * native side. Disposing the task releases the native handler objects and then hands the rest of
 * the teardown to the base class.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Rendario.AutoStar.Tasks.Basic;
using Rendario.AutoStar.Tasks.Unmanaged;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public class MeasureComaTask : MeasureComaTaskBase, IMeasureComaTask, IPreconditionsChecker
	{
		/// <summary>
		/// All three events forward to the same native handler object
		/// m_pMeasureComaTaskEventHandler, which must still exist when a subscriber is added or
		/// removed.
		/// </summary>
		public unsafe virtual event MeasureComaTaskResultEventHandler ResultChanged
		{
			add
			{
				NativeMethods.AddMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemoveMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
		}

		public unsafe virtual event MeasureComaTaskAcquiredImageEventHandler ImageChanged
		{
			add
			{
				NativeMethods.AddMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemoveMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
		}

		public unsafe virtual event MeasureComaTaskZemlinTableauEventHandler ZemlinTableauChanged
		{
			add
			{
				NativeMethods.AddMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemoveMeasureComaTaskHandler(this.m_pMeasureComaTaskEventHandler, value);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] global::System.Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					Cleanup();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Each pointer is checked for null, destroyed through NativeMethods and then freed. The
		/// coma handler is released before the task-base handler.
		/// </summary>
		private unsafe void Cleanup()
		{
			MeasureComaTaskEventHandler* measureComaTaskEventHandler = this.m_pMeasureComaTaskEventHandler;
			if (measureComaTaskEventHandler != null)
			{
				NativeMethods.DestroyMeasureComaTaskEventHandler(measureComaTaskEventHandler);
				NativeMethods.delete((void*)measureComaTaskEventHandler, 88ul);
			}
			TaskWrapperEventHandler* pTaskBaseEventHandler = this.m_pTaskBaseEventHandler;
			if (pTaskBaseEventHandler != null)
			{
				NativeMethods.DestroyTaskWrapperEventHandler(pTaskBaseEventHandler);
				NativeMethods.delete((void*)pTaskBaseEventHandler, 88ul);
			}
		}

		private unsafe TaskWrapperEventHandler* m_pTaskBaseEventHandler;

		private unsafe MeasureComaTaskEventHandler* m_pMeasureComaTaskEventHandler;
	}
}
