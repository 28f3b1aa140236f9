using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Provides access to memory table persistance on Object model features.
    /// </summary>
    public class ObjectModelMemoryTable : ObjectModelObject, IMemoryTablePersistance, IIsAvailable
    {
        /// <summary>
        /// Static, so every instance shares the same reflected methods and each constructor call
        /// overwrites them with the same lookup result.
        /// </summary>
        private static MethodInfo load;
        private static MethodInfo save;

        /// <summary>
        /// Constructs a new instance of the memory table persistance class.
        /// </summary>
        /// <param name="sessionInfo">ISessionInformation</param>
        /// <param name="objectName">Identifying string for the control item.</param>
        public ObjectModelMemoryTable(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            try
            {
                // Load and Save are found by reflection so the missing methods show up as null and
                // IsAvailable can report false instead of the type failing to bind.
                load = typeof(IMemory).GetMethod("Load");
                save = typeof(IMemory).GetMethod("Save");
            }
            catch (Exception)
            {
                load = null;
                save = null;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the interface that this class wraps is available.
        /// </summary>
        public override bool IsAvailable { get { return load != null && save != null; } }

        #region Public memory table interface

        /// <summary>
        /// Loads the memory table from persistent storage.
        /// </summary>
        public void Load()
        {
            if (load == null)
            {
                // Thrown before touching OMObject, so an unavailable interface never triggers a
                // fetch from the object model.
                throw new NotSupportedException();
            }
            try
            {
                // Invoke wraps exceptions from the called method in TargetInvocationException, so
                // the catch below takes the COMException from its InnerException.
                load.Invoke(this.OMObject, null);
            }
            catch (TargetInvocationException tie)
            {
                var e = tie.InnerException as COMException;
                if (e == null)
                {
                    throw;
                }
                var ex = new SALException(
                    string.Format(
                        "Could not Load the memory table of: {0}. The error occurred was: {1}",
                        GetType().Name, e.Message),
                    e);
                // Logged here as well as thrown so the failure is recorded even if a caller
                // swallows the exception.
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }

        /// <summary>
        /// Saves the memory table to persistent storage.
        /// </summary>
        public void Save()
        {
            if (save == null)
            {
                throw new NotSupportedException();
            }
            try
            {
                // Same reflection path as Load; failures inside Save arrive wrapped in
                // TargetInvocationException rather than COMException.
                save.Invoke(this.OMObject, null);
            }
            catch (TargetInvocationException tie)
            {
                var e = tie.InnerException as COMException;
                if (e == null)
                {
                    throw;
                }
                var ex = new SALException(
                    string.Format(
                        "Could not Save the memory table of: {0}. The error occurred was: {1}",
                        GetType().Name, e.Message),
                    e);
                SalLogger.LogException(ex, "");
                throw ex;
            }
        }
        #endregion
    }
}
