/*
 * Wraps a native center-beam task and its settings and result structures in disposable managed
 * classes. CenterBeamTaskSettings and CenterBeamTaskResult each hold a raw pointer to a native
 * structure, read its fields directly, and free it through the native heap when disposed
 * explicitly. CenterBeamTask passes ImageAcquired subscriptions to a native event handler object.
 * When disposed explicitly, it deletes that handler and disposes its Settings before the base
 * class releases the native task.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Rendario.AutoStar.Tasks.Basic;

using NativeCenterBeamTask = Rendario.AutoStar.Tasks.Shared.Unmanaged.ICenterBeamTask;

namespace Rendario.AutoStar.Tasks.Apm
{

    // ******************************
    //    CenterBeamTaskSettings
    // ******************************
    #region CenterBeamTaskSettings

    /// <summary>
    /// See <see cref="CenterBeamTask"/>.
    /// </summary>
    public unsafe class CenterBeamTaskSettings : IDisposable
    {
        #region Constructors
        /// <summary>
        /// Takes ownership of the native structure: disposing this object frees pSettings, so the
        /// caller must not free it separately.
        /// </summary>
        internal CenterBeamTaskSettings(NativeCenterBeamTask.Settings* pSettings)
        {
            m_pUnmanaged = pSettings;
        }
        #endregion Constructors

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Native memory is freed only on explicit disposal; the path with disposing set to
                // false leaves it untouched.
                DeleteUnmanaged();
            }
        }

        private void DeleteUnmanaged()
        {
            // The pointer is cleared after deletion, so this check makes repeated Dispose calls do
            // nothing.
            if (m_pUnmanaged == null)
            {
                return;
            }
            Unmanaged.NativeHeap.Delete(m_pUnmanaged, 48);
            m_pUnmanaged = null;
        }
        #endregion IDisposable

    #region Properties
        /// <summary>
        /// See <see cref="CenterBeamTask"/>.
        /// </summary>
        public bool UseAlignBeamShift
        {
            // U1 marshals the bool as a single byte in both directions.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_pUnmanaged->UseAlignBeamShift; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_pUnmanaged->UseAlignBeamShift = value; }
        }
    #endregion Properties

        /// <summary>
        /// Returns the raw pointer without transferring ownership; it becomes null once this object
        /// is disposed, so callers must not keep it past that point.
        /// </summary>
        internal NativeCenterBeamTask.Settings* GetUnmanaged() {return m_pUnmanaged;}

        private NativeCenterBeamTask.Settings* m_pUnmanaged;
    }
    #endregion CenterBeamTaskSettings



    // ******************************
    //   CenterBeamTaskResult 
    // ******************************
    #region CenterBeamTaskResult

    public unsafe class CenterBeamTaskResult : IDisposable
    {
        #region Constructors & Destructors
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeleteUnmanaged();
            }
        }

        private void DeleteUnmanaged()
        {
            Unmanaged.NativeHeap.Delete(m_pUnmanaged, 40);
            m_pUnmanaged = null;
        }
        #endregion Constructors & Destructors
    #region Properties
        public PointF BeamShiftPixel
        {
            // Converts the native point on each read; PointF is a struct, so the returned value
            // does not follow later changes to the native result.
            get { return Unmanaged.NativeConversions.ToPointF(&m_pUnmanaged->BeamShiftPixel); }
        }
    #endregion //Properties

        private NativeCenterBeamTask.Result* m_pUnmanaged;
    }
    #endregion CenterBeamTaskResult



    // ******************************
    //    CenterBeamTask
    // ******************************
    #region CenterBeamTask

    public unsafe partial class CenterBeamTask : UnmanagedTaskBase, ICenterBeamTask
    {
        #region IDisposable
        protected override void Dispose(bool explicitDisposing)
        {
            if (explicitDisposing)
            {
                try
                {
                    // The null check skips deleting a handler that was never created.
                    if (null != m_pEventHandler)
                    {
                        Unmanaged.CenterBeamTaskEventHandler.Delete(m_pEventHandler);
                    }
                    // Settings is disposed along with the task, so a Settings object obtained from
                    // this task cannot be used after the task is disposed.
                    Settings.Dispose();
                }
                finally
                {
                    //call base dispose to delete the unmanaged task
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path the event handler and Settings are left alone, and only
                // the base class cleanup runs.
                base.Dispose(false);
            }
        }
        #endregion IDisposable
    #region ICenterBeamTask Members
        public virtual event ImageAcquiredEventHandler ImageAcquired
        {
            add
            {
                // The native handler object holds the subscriptions, not a managed delegate field.
                // Adding a handler therefore relies on m_pEventHandler existing, and all
                // subscriptions end when it is deleted during disposal.
                Unmanaged.CenterBeamTaskEventHandler.AddHandler(
                    m_pEventHandler, value);
            }
            remove
            {
                Unmanaged.CenterBeamTaskEventHandler.RemoveHandler(
                    m_pEventHandler, value);
            }
        }
    #endregion ICenterBeamTask Members

        // A separate Managed/Unmanaged class to manage handling the unmanaged
        //  and managed event structure
        private Unmanaged.CenterBeamTaskEventHandler* m_pEventHandler;
    }
    #endregion CenterBeamTask
}
