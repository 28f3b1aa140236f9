/*
 * Implements the phase plate activation task as a managed shell over native event handler objects.
 * Subscribing or unsubscribing on any of the three events forwards the delegate to one shared
 * native handler object, which holds the subscriber lists. Disposing releases both native handler
 * objects before the base class finishes the teardown. The structure matches the coma measurement
 * task.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Rendario.AutoStar.Tasks.Basic;
using Rendario.AutoStar.Tasks.Unmanaged;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public class PhasePlateActivationTask : PhasePlateActivationTaskBase, IPhasePlateActivationTask, IPreconditionsChecker
	{
		/// <summary>
		/// Every event accessor calls into NativeMethods with
		/// m_pPhasePlateActivationTaskEventHandler. That handler must be valid when a subscriber is
		/// added or removed, and removal must pass the same delegate instance.
		/// </summary>
		public unsafe virtual event PhasePlateActivationTaskResultEventHandler ResultChanged
		{
			add
			{
				NativeMethods.AddPhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemovePhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
			}
		}

		public unsafe virtual event PhasePlateActivationTaskAcquiredImageEventHandler ImageChanged
		{
			add
			{
				NativeMethods.AddPhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemovePhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
			}
		}

		public unsafe virtual event PhasePlateActivationTaskThonRingMaskImageEventHandler ThonRingMaskImageChanged
		{
			add
			{
				NativeMethods.AddPhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
			}
			remove
			{
				NativeMethods.RemovePhasePlateActivationTaskHandler(this.m_pPhasePlateActivationTaskEventHandler, value);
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
		/// Releases the activation handler before the task-base handler, each only when its pointer
		/// is non-null, by destroying it and then freeing its memory.
		/// </summary>
		private unsafe void Cleanup()
		{
			PhasePlateActivationTaskEventHandler* phasePlateActivationTaskEventHandler = this.m_pPhasePlateActivationTaskEventHandler;
			if (phasePlateActivationTaskEventHandler != null)
			{
				NativeMethods.DestroyPhasePlateActivationTaskEventHandler(phasePlateActivationTaskEventHandler);
				NativeMethods.delete((void*)phasePlateActivationTaskEventHandler, 88ul);
			}
			TaskWrapperEventHandler* pTaskBaseEventHandler = this.m_pTaskBaseEventHandler;
			if (pTaskBaseEventHandler != null)
			{
				NativeMethods.DestroyTaskWrapperEventHandler(pTaskBaseEventHandler);
				NativeMethods.delete((void*)pTaskBaseEventHandler, 88ul);
			}
		}

		private unsafe TaskWrapperEventHandler* m_pTaskBaseEventHandler;

		private unsafe PhasePlateActivationTaskEventHandler* m_pPhasePlateActivationTaskEventHandler;
	}
}
