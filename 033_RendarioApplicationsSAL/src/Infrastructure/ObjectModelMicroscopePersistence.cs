using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Persistence for microscopes i.e. saving to the Instrument.Alignments.MicroscopePersistency folder.
    /// It is used by the ObjectModelControlItemFloatParameterPersistence only at the moment.
    /// </summary>
    public class ObjectModelMicroscopePersistence : ObjectModelObject, IInstrumentParameterPersistence, IMemoryTablePersistance, IIsAvailable
    {
        /// <summary>
        /// Static fields: every instance constructed overwrites them, so the last construction
        /// decides availability for all instances.
        /// </summary>
        private static System.Reflection.MethodInfo load=null;
        private static System.Reflection.MethodInfo save=null;
        private static System.Reflection.MethodInfo clear=null;
        private string path;
        /// <summary>
        /// This class uses Reflection to call the correct methods out of the IMicroscopePersistency API, which now should
        /// be available in all xT versions.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="pathway">The pathway.</param>
        public ObjectModelMicroscopePersistence(ISessionInformation sessionInfo,string objectName,string pathway) : base(sessionInfo, objectName)
        {
            // Method lookup is done here so that a missing API shows up through
            // IsAvailableOnXtVersion instead of failing at the first call.
            try
            {
                // Check availability during the construction.
                load = typeof(IMicroscopePersistency).GetMethod("Load", new[] { typeof(string) });
                save = typeof(IMicroscopePersistency).GetMethod("Save", new[] { typeof(string) });
                // Clear maps to the platform's ResetToDefault method, not to a method named Clear.
                clear = typeof(IMicroscopePersistency).GetMethod("ResetToDefault", new[] { typeof(string) });
                // If a lookup throws, the path stays unset for this instance and all three methods
                // are nulled.
                this.path = pathway;
            }
            catch (Exception)
            {
                load = null;
                save = null;
                clear = null;
            }
        }
        /// <summary>
        /// Are the following properties available on the version of the xT the code is running against?
        /// </summary>
        /// <returns>true if the protocols are available.</returns>
        public bool IsAvailableOnXtVersion()
        {
            // All three methods must be present; a platform that has only some of them is reported
            // as not available at all.
            return (load != null) && (save != null) && (clear != null);
        }
        /// <summary>
        /// Wipes out the memory table for this object.
        /// </summary>
        public void Clear()
        {
            if (clear == null)
            {
                throw new NotSupportedException();
            }
            else
            { try
                {
                    // Only COMException is wrapped and logged; other exceptions raised by the
                    // reflective call reach the caller unchanged.
                    clear.Invoke(this.OMObject, new object[] { path });
                }
            catch (TargetInvocationException tie) when (tie.InnerException is COMException)
            {
                COMException ce = (COMException)tie.InnerException;
                // The COM message is copied into the text and the COMException kept as the inner
                // exception, so the HRESULT is still available to callers.
                SALException innerException = new SALException(string.Format("Could not clear the memory table of: {0}. The error occurred was: {1}", this.GetType().Name, ce.Message), ce);
                SalLogger.LogException(innerException, "");
                throw innerException;
            }
              }
        }

        /// <summary>
        /// Loads its memory table for this object.
        /// </summary>
        public void Load()
        {
            if (load == null)
            {
                throw new NotSupportedException();
            }
            else
            {
                try
                {
                    load.Invoke(this.OMObject, new object[] { path });
                }
                catch (TargetInvocationException tie) when (tie.InnerException is COMException)
                {
                    COMException ce = (COMException)tie.InnerException;
                    SALException innerException = new SALException(string.Format("Could not load the memory table of: {0}. The error occurred was: {1}", this.GetType().Name, ce.Message), ce);
                    SalLogger.LogException(innerException, "");
                    throw innerException;
                }
            }
        }

        /// <summary>
        /// Saves its memory table for this object.
        /// </summary>
        public void Save()
        {
            if (save == null)
            {
                throw new NotSupportedException();
            }
            else
            {
                try
                {
                    save.Invoke(this.OMObject, new object[] { path });
                }
                catch (TargetInvocationException tie) when (tie.InnerException is COMException)
                {
                    COMException ce = (COMException)tie.InnerException;
                    SALException innerException = new SALException(string.Format("Could not save the memory table of: {0}. The error occurred was: {1}", this.GetType().Name, ce.Message), ce);
                    SalLogger.LogException(innerException, "");
                    throw innerException;
                }
            }
        }
    }
}
