using System;
using System.Collections.Generic;
using System.Threading;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Base for every offline object model wrapper. It holds the name used in log lines and hands
    /// out a per-apartment cached object model handle.
    /// </summary>
    public abstract class ObjectModelObject
    {
        private readonly string objectName;
        private readonly ISessionInformation sessionInfo;
        private readonly object threadMapLock = new object();

        // using dictionary instead of ObjectModelLookUpStore because the stage needs a special implementation
        // in order to store objects per thread
        private readonly IDictionary<object, object> threadOMObjectMap = new Dictionary<object, object>();

        // Cache for references to ObjectModel objects
        // object must but fully qualified, because of parameter less constructor for specific objects
        private object objectModelObject;
        private readonly object objectModelLock = new object();

        // This is only a dummy implementation for the simulation of the object model
        protected bool isAvailable = true;

        protected ObjectModelObject(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }

        // Needed for use cases described in use case 5(Broker)
        protected ObjectModelObject(object objectModelObject, string objectName)
        {
            this.objectName = objectName;
        }

        #region properties

        public virtual bool IsAvailable => isAvailable;

        protected object OMObject
        {
            // The object model API needs to handle multi-thread access by providing a thread-
            // specific object to those threads in the MTA calling into the object model API. This item
            // provides a thread-specific object via the call to GetObjectFromObjectModel, which maps
            // to a thread specific call into the OM API, via GetObject.
            get
            {
                // MTA threads share one handle cached in objectModelObject; other apartments get
                // one handle per thread from threadOMObjectMap.
                Thread currentThread = Thread.CurrentThread;

                // Since this code either executes MTA or STA for the entire life of the thread, it will
                // execute twice for all child threads started as a result of his thread executing - once for
                // the STA and once for the MTA. Rather than letting the caching code below run twice for all
                // child threads, force the caching code to run only once per thread by requiring that these
                // threads have the MTA apartment state.
                if (currentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    // Double-checked locking: the unlocked test skips the lock once a handle
                    // exists, and the second test inside the lock stops two threads that both
                    // passed the first test from fetching twice. Offline the fetch returns null,
                    // so the field stays null and every MTA access takes the lock and logs a fetch
                    // again.
                    if (objectModelObject == null)
                    {
                        // This now uses double locking pattern because of important changes done in MMSTEMSW-8750
                        // Better locking is needed because of a lot of overhead on initialization - ObjectModelLib
                        // registers every object using remoting and that takes some time when we call every OM object
                        // in separate thread
                        lock (objectModelLock)
                        {
                            if (objectModelObject == null)
                            {
                                objectModelObject = GetObjectFromObjectModel();
                            }
                        }
                    }

                    return objectModelObject;
                }
                else
                {
                    return GetObjectForSTAThread(currentThread);
                }
            }
        }

        /// <summary>
        /// All reads and writes of the map happen under threadMapLock, so the pruning and lookup
        /// cannot interleave between threads.
        /// </summary>
        private object GetObjectForSTAThread(Thread thread)
        {
            lock (threadMapLock)
            {
                // Clean up the objects being referenced. In practice, we'll create 1-3 threads for the GUI
                // and/or clients of the SAL API, so keeping track of 5 threads should be more than
                // sufficient. If the 5 threads are not alive, then release the objects on them. For now,
                // this feature is not being used by the stage, but if used, the stage would have to
                // somehow first disable stage watching before disposing of the OM objects.
                if (threadOMObjectMap.Count > 5)
                {
                    // The keys are iterated over a copy, because removing from the dictionary
                    // while enumerating it directly would throw.
                    foreach (var key in new Dictionary<object, object>(threadOMObjectMap).Keys)
                    {
                        var t = key as Thread;
                        if (t == null || !t.IsAlive)
                        {
                            threadOMObjectMap.Remove(key);
                        }
                    }
                }

                if (!threadOMObjectMap.ContainsKey(thread))
                {
                    // Stores null offline; ContainsKey still finds the key afterwards, so the
                    // thread is not fetched again.
                    threadOMObjectMap[thread] = GetObjectFromObjectModel();
                }

                return threadOMObjectMap[thread];
            }
        }

        protected string ObjectName => objectName;

        #endregion

        #region logging

        /// <summary>
        ///     Log a method call. This assumes the first character of the passed parameter values has been logically transformed
        ///     into lower case
        ///     without having any String class functionality for this.
        /// </summary>
        /// <param name="methodName">Name of the method</param>
        /// <param name="logParametersMessage">Already formatted paramater messages</param>
        protected void LogObjectModelMethodCall(string methodName, string logParametersMessage)
        {
            // Produces lines such as "ObjectModel call: Stage.Start()" when no parameters are
            // given.
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1}({2})", objectName, methodName, logParametersMessage));
        }

        protected void LogObjectModelMethodCall(string methodName)
        {
            LogObjectModelMethodCall(methodName, "");
        }

        protected void LogObjectModelPropertyGet(string propertyName, string valueMsg)
        {
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1} get:{2}", objectName, propertyName, valueMsg));
        }

        protected void LogObjectModelPropertySet(string propertyName, string valueMsg)
        {
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1} = {2}", objectName, propertyName, valueMsg));
        }

        #endregion

        #region object model

        // Offline there is no object model, so only the request is logged and no handle is returned.
        private object GetObjectFromObjectModel()
        {
            SalLogger.Log(string.Format("Object model get object '{0}'", objectName));
            return null;
        }

        #endregion
    }
}
