using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Collections.Generic;
using System.Threading;
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// All independent SAL objects that have a direct mapping to a single ObjectModel instance
    /// should inherit from this class.
    /// </summary>
    public abstract class ObjectModelObject : IIsAvailable
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructs a new <c>ObjectModelObect</c> from the session info and a unique object identification string.
        /// </summary>
        /// <param name="sessionInfo">The <c>ISessionInformation</c> of the microscope session that wraps this object</param>
        /// <param name="objectName">The unique object identification string</param>
        protected ObjectModelObject(ISessionInformation sessionInfo, string objectName)
        {
            // With session information, the object model itself is read from the session each time
            // an object is fetched, not captured here.
            fw = sessionInfo;
            this.objectName = objectName;
        }

        /// <summary>
        /// Constructs a new <c>ObjectModelObect</c> from an object model and a unique object identification string.
        /// </summary>
        protected ObjectModelObject(RendarioObjectmodelObject objectModel, string objectName)
        {
            this.objectModel = objectModel;
            this.objectName = objectName;
        }

        /// <summary>
        /// Constructs a new <c>ObjectModelObect</c> from an object model control item and a unique object identification string.
        /// </summary>
        /// <param name="objectModelObject">An object library control item. Generally returned as the only constructor
        /// argument from a call to <c>ISessionInformation.FindControlItem()</c></param>
        /// <param name="objectName">The unique object identification string</param>
        protected ObjectModelObject(object objectModelObject, string objectName)
        {
            // A preset object is returned directly to any thread, as there is no session or
            // object model to fetch a per-thread object from.
            this.objectModelObject = objectModelObject;
            this.objectName = objectName;
        }

        #endregion

        #region Logic

        /// <summary>
        /// Returns a boolean value reflecting the availability of the underlying <c>ObjectModelObject</c> underlying
        /// the central interface.
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                try
                {
                    // Once fx is false it stays false; OMObject is only touched while fx is true,
                    // so an already unavailable object is not fetched again.
                    if (fx && OMObject != null)
                    {
                        fx = true;
                    }
                }
                catch (NotSupportedException)
                {
                    // OMObject turns every fetch failure into NotSupportedException, which is what
                    // marks the object unavailable.
                    fx = false;
                }
                return fx;
            }
        }

        /// <summary>
        /// Gets an ObjectModel object. 
        /// <para>This should always be used for getting ObjectModel objects.</para>
        /// </summary>
        protected object OMObject
        {
            get
            {
                // SAL hosting architecture requires support for multiple concurrent threads that each may use resources of
                // different types. These resources may include ObjectModel objects where the actual underlying object can be
                // safely shared across different or same type threads (MTA) and objects that are created inside COM servers
                // which are not marked as safe to share across threads (STA).
                //
                // MTA threads share a single cached ObjectModel object; STA threads each get their own object,
                // cached per thread.

                Thread currentThread = Thread.CurrentThread;

                if (currentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    // Double-checked locking so concurrent MTA callers create one shared object
                    // and later reads skip the lock.
                    if (objectModelObject == null)
                    {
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
                    // STA objects cannot be shared across apartments, so each STA thread gets its
                    // own object from a per-thread map, unless only a preset object is available.
                    if (fw == null && objectModel == null)
                    {
                        return objectModelObject;
                    }
                    return GetObjectForSTAThread(currentThread);
                }
            }
        }

        /// <summary>
        /// Gets an ObjectModel object with type checking.
        /// </summary>
        protected T GetOMObject<T>()
        {
            // The cast throws InvalidCastException if the object model returned a different type,
            // and returns null when the object is missing.
            return (T) OMObject;
        }
        
        /// <summary>
        /// This will always reaquire the object model object, every time, from the object model. As much as possible this should
        /// be avoided.
        /// </summary>
        /// <returns></returns>
        private object GetObjectFromObjectModel()
        {
            try
            {
                if (fw != null)
                {
                    // Taken from the session on every fetch so a replaced object model in the
                    // session is used.
                    objectModel = fw.ObjectModel;
                }

                // prefer the new TryGetObject interface
                if (objectModel is IRendarioObjectmodelObject2 omEx2)
                {
                    // TryGetObject also updates fx, so a missing object marks this wrapper
                    // unavailable while returning its out value, possibly null.
                    fx = omEx2.TryGetObject(objectName, out var objectModelObj);
                    var logEntry = fx
                        ? $"Object model TryGetObject successfully returned '{objectName}' and is available: {fx} "
                        : $"Object model TryGetObject '{objectName}' returned that object is unavailable.";
                    if (!DisableOMObjectLogging)
                    {
                        SalLogger.Log(logEntry);
                    }
                    return objectModelObj;
                }

                // if interface doesn't support this, fallback
                var msg = $"Object model get object successfully returned '{objectName}'";
                // The fallback path leaves fx untouched; a missing object shows up only as an
                // exception from GetObject.
                var omObj = objectModel.GetObject(objectName);
                if (!DisableOMObjectLogging)
                {
                    SalLogger.Log(msg);
                }
                return omObj;
            }
            catch (Exception e)
            {
                // Every failure, including a null object model, becomes NotSupportedException,
                // which IsAvailable relies on to set fx to false.
                throw new NotSupportedException($"Cannot get object '{objectName}' from ObjectModel", e);
            }
        }

        /// <summary>
        /// Controls whether ObjectModel GetObject calls are logged (inside SAL log files).
        /// Default is to log.
        /// </summary>
        public static bool DisableOMObjectLogging { get; set; } = false;

        private readonly IDictionary<object, object> threadOMObjectMap = new Dictionary<object, object>();
        private readonly object threadMapLock = new object();
        private readonly object objectModelLock = new object();

        /// <summary>
        /// Returns the object model object for the current thread being used.
        /// </summary>
        private object GetObjectForSTAThread(Thread thread)
        {
            lock (threadMapLock)
            {
                // Dead threads are pruned only once the map has more than five entries, keeping
                // the usual few-thread case cheap.
                if (threadOMObjectMap.Count > 5)
                {
                    // Iterates over a copy of the keys because removing from the dictionary while
                    // enumerating it would throw.
                    foreach (var threadMapObject in new Dictionary<object, object>(threadOMObjectMap).Keys)
                    {
                        var thread1= threadMapObject as Thread;
                        if (thread1 == null || !thread1.IsAlive)
                        {
                            threadOMObjectMap.Remove(threadMapObject);
                        }
                    }
                }

                if (!threadOMObjectMap.ContainsKey(thread))
                {
                    // A failed fetch throws without storing an entry, so the next call on this
                    // thread tries again.
                    threadOMObjectMap[thread] = GetObjectFromObjectModel();
                }
                return threadOMObjectMap[thread];
            }
        }


        /// <summary>
        /// The name of the object on the object model that houses the state of the corresponding
        /// central interface. Used when constructing the instance of the derived class
        /// that represents the control item on the ObjectModel.
        /// </summary>
        protected string ObjectName
        {
            get { return objectName; }
        }

        /// <summary>
        /// Writes a SAL call to the ObjectModel to the MTL.
        /// </summary>
        /// <param name="methodName">Name of the method on IControlItemXXX that was called to use it.</param>
        /// <param name="logParametersMessage">String representation of parameters passed to IControlItemXXX as arrayed.</param>
        protected void LogObjectModelMethodCall(string methodName, string logParametersMessage)
        {
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1}({2})", objectName, methodName, logParametersMessage));
        }
        
        /// <summary>
        /// Writes a SAL call to the ObjectModel to the MTL.
        /// </summary>
        /// <param name="methodName">Name of the method on IControlItemXXX that was called to use it.</param>
        protected void LogObjectModelMethodCall(string methodName)
        {
            LogObjectModelMethodCall(methodName, "");
        }

        /// <summary>
        /// Logs getting the State of a control item to the MLT.
        /// </summary>
        /// <param name="propertyName">The name of the ObjectType being used for the interface.</param>
        /// <param name="valueMsg">The value of the property being fetched</param>
        protected void LogObjectModelPropertyGet(string propertyName, string valueMsg)
        {
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1} get:{2}", objectName, propertyName, valueMsg));
        }

        /// <summary>
        /// Logs setting a parameter to the MLT.
        /// </summary>
        /// <param name="propertyName">The ObjectName of the control item value to be set.</param>
        /// <param name="valueMsg">The value the ObjectName is to be set to, as a string.</param>
        protected void LogObjectModelPropertySet(string propertyName, string valueMsg)
        {
            SalLogger.Log(string.Format("ObjectModel call: {0}.{1} = {2}", objectName, propertyName, valueMsg));
        }

        #endregion

        #region Fields and properties

        /// <summary>
        /// Component session information provided by the microscope <c>ISessionInformation</c> instance
        /// that owns the object model dependants. Can be used to hook into the <c>ISessionInformation</c>
        /// logging mechanism.
        /// </summary>
        protected readonly ISessionInformation fw;
        
        private readonly string objectName;
        private RendarioObjectmodelObject objectModel;
        private object objectModelObject;
        
        /// <summary>
        /// Whether failed value sets are checked against the logical limits.
        /// </summary>
        protected bool canUseLogicalLimits = false;
        #endregion

        /// <summary>
        /// Availability flag shared by IsAvailable and GetObjectFromObjectModel; starts true and is
        /// set false when a fetch fails or TryGetObject reports the object missing.
        /// </summary>
        protected bool fx = true;
    }
}
