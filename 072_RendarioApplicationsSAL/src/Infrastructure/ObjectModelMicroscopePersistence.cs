using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Represents functionality for save, load and clear memory tables for a Microscope
    /// </summary>
    public class ObjectModelMicroscopePersistence : ObjectModelObject, IInstrumentParameterPersistence, IMemoryTablePersistance, IIsAvailable
    {
        /// <summary>
        /// The MethodInfo fields are static, so every instance shares them, and each constructor
        /// call looks them up again.
        /// </summary>
        private static MethodInfo load;
        private static MethodInfo save;
        private static MethodInfo clear;
        private string path;

        /// <summary>
        /// Initialize instance of ObjectModelMicroscopePersistence
        /// </summary>
        /// <param name="sessionInfo">SAL session information</param>
        /// <param name="objectName">ObjectModel object name</param>
        /// <param name="pathway">Path to memory table element</param>
        public ObjectModelMicroscopePersistence(ISessionInformation sessionInfo, string objectName, string pathway)
            : base(sessionInfo, objectName)
        {
            // The methods are found by reflection, not called through the interface directly, so
            // an instrument interface that lacks them leaves the fields null instead of failing to
            // bind.
            try
            {
                load = typeof(Rendario.XT.Instrument.gen.IMicroscopePersistency).GetMethod("Load", new Type[] { typeof(string) });
                save = typeof(Rendario.XT.Instrument.gen.IMicroscopePersistency).GetMethod("Save", new Type[] { typeof(string) });
                clear = typeof(Rendario.XT.Instrument.gen.IMicroscopePersistency).GetMethod("ResetToDefault", new Type[] { typeof(string) });
                // The path is only set when the lookup succeeds; if it throws, path stays null,
                // and the null methods make every call throw NotSupportedException first anyway.
                path = pathway;
            }
            catch (Exception)
            {
                //Method is not available on this version on XT
                load = null;
                save = null;
                clear = null;
            }
        }

        private void InvokeOnObject(MethodInfo method)
        {
            try
            {
                method.Invoke(OMObject, new object[] { path });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException is COMException)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        /// <summary>
        /// Check if the method is available on the current XT version.
        /// </summary>
        public bool IsAvailableOnXtVersion()
        {
            // Save, Load and Clear all depend on this, and any one of the three being null counts
            // as unavailable.
            return load != null && save != null && clear != null;
        }

        /// <summary>
        /// Clears the memory table on memory table capable elements.
        /// </summary>
        public void Clear()
        {
            // Call IsAvailableOnXtVersion first; this throws NotSupportedException when
            // ResetToDefault could not be found.
            if (clear == null) { throw new NotSupportedException(); }
            // MethodInfo.Invoke wraps exceptions from the target in TargetInvocationException, so
            // a COMException from the target is unwrapped before it reaches this catch.
            try
            {
                InvokeOnObject(clear);
            }
            catch (COMException e)
            {
                SALException salException;
                salException = new SALException(string.Format("Could not clear the memory table of: {0}. The error occurred was: {1}", GetType().Name, e.Message), e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <summary>
        /// Loads the memory table on memory table capable elements.
        /// </summary>
        public void Load()
        {
            // This throws NotSupportedException when the Load method could not be found.
            if (load == null) { throw new NotSupportedException(); }
            try
            {
                InvokeOnObject(load);
            }
            catch (COMException e)
            {
                SALException salException;
                salException = new SALException(string.Format("Could not load the memory table of: {0}. The error occurred was: {1}", GetType().Name, e.Message), e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <summary>
        /// Saves the memory table on memory table capable elements.
        /// </summary>
        public void Save()
        {
            // This throws NotSupportedException when the Save method could not be found.
            if (save == null) { throw new NotSupportedException(); }
            try
            {
                InvokeOnObject(save);
            }
            catch (COMException e)
            {
                SALException salException;
                salException = new SALException(string.Format("Could not save the memory table of: {0}. The error occurred was: {1}", GetType().Name, e.Message), e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }
    }
}
