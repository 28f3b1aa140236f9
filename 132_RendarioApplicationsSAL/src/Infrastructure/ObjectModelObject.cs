/*
 * Base for wrappers around a named object taken from the object model. The constructor picks one
 * of three sources: a session, a given object model, or a ready-made object. OMObject resolves the
 * object lazily. Threads in the multithreaded apartment share one cached object, and other threads
 * each get their own object, kept in a map keyed by thread. Fetch failures surface as
 * NotSupportedException, which IsAvailable turns into false. Derived classes cast OMObject to a
 * concrete parameter type and wrap their calls with the logging helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Rendario.Common.Quantities.DimensionDescriptors;
using RENDARIO          = Common;
using AccessType   = Rendario.Applications.SAL.AccessType;
using QuantityFrom = Rendario.Common.Quantities.DimensionDescriptors.QuantityDimensionCache;

namespace Rendario.Applications.SAL.Infrastructure
{
  public abstract class ObjectModelObject
  {
    #region member

    /// <summary>
    /// Keyed by Thread and guarded by threadMapLock. It holds each non-MTA thread's own fetched
    /// object, including a null result, which is then not fetched again.
    /// </summary>
    private readonly IDictionary<object, object> threadOMObjectMap = new Dictionary<object, object>(); 
    private readonly object threadMapLock = new object();
    private readonly object objectModelLock = new object(); 
    private readonly string objectName;
    
    protected readonly ISessionInformation sessionInformation;
    /// <summary>
    /// Set by one constructor. When a session is present, it is replaced from sessionInformation on
    /// every fetch.
    /// </summary>
    private RENDARIO.RendarioObjectmodelObject objectModel;
    /// <summary>
    /// The shared object for MTA threads, or the object supplied to the third constructor.
    /// </summary>
    private object objectModelObject;
    protected bool canUseLogicalLimits;
    protected bool isAvailable = true;

    #endregion

    #region constructor

    protected ObjectModelObject(ISessionInformation sessionInfo, string objectName)
    {
      this.sessionInformation = sessionInfo;
      this.objectName = objectName;
    }

    protected ObjectModelObject(RENDARIO.RendarioObjectmodelObject objectModel, string objectName)
    {
      this.objectModel = objectModel;
      this.objectName = objectName;
    }

    protected ObjectModelObject(object objectModelObject, string objectName)
    {
      this.objectModelObject = objectModelObject;
      this.objectName = objectName;
    }

    #endregion

    #region access 
    
    public virtual bool IsAvailable
    {
      get
      {
        try
        {
          // Once isAvailable is false, the short-circuit skips OMObject, so it stays false.
          // Otherwise reading OMObject may fetch, and that fetch either sets isAvailable from
          // TryGetObject or throws NotSupportedException.
          if (isAvailable && OMObject != null)
            isAvailable = true;
        }
        catch (NotSupportedException)
        {
          isAvailable = false;
        }

        return isAvailable;
      }
    }

    protected object OMObject
    {
      get
      {
        Thread currentThread = Thread.CurrentThread;
        // MTA callers share one object, cached once; double-checked locking keeps concurrent first
        // callers from fetching twice. A null fetch result leaves the field null, so the next call
        // fetches again.
        if (currentThread.GetApartmentState() == ApartmentState.MTA)
        {
          if(objectModelObject == null)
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
        // A preset object has no session or object model to fetch a per-thread object from.
        if (sessionInformation == null && objectModel == null)
        {
          return objectModelObject;
        }
        // Each thread outside the MTA gets and keeps its own object.
        return GetObjectForSTAThread(currentThread);
      }
    }

    protected T GetOMObject<T>()
    {
      return (T)OMObject;
    }

    private object GetObjectFromObjectModel()
    {
      try
      {
        // The session's object model overwrites the field on every fetch, so a changed session
        // model is used from the next fetch on.
        if (sessionInformation != null)
        {
          this.objectModel = sessionInformation.ObjectModel;
        }

        var objectModel2 = this.objectModel as RENDARIO.IRendarioObjectmodelObject2;
        if (objectModel2 != null)
        {
          // TryGetObject reports availability directly; when it fails, items is returned as is and
          // becomes the cached result.
          isAvailable = objectModel2.TryGetObject(objectName,out object items);
          var msg = isAvailable
            ? $"Object model TryGetObject successfully returned '{objectName}' and is available: {isAvailable} "
            : $"Object model TryGetObject '{objectName}' returned that object is unavailable.";

          if(!DisableOMObjectLogging)
          {
            SalLogger.Log(msg);
          }


          return items;
        }

        var tmpObj = this.objectModel.GetObject(objectName);
        var logMessage = $"Object model get object successfully returned '{objectName}'";
        if (!DisableOMObjectLogging)
        {
          SalLogger.Log(logMessage);
        }

        return tmpObj;
      }
      catch (Exception ex)
      {
        // Every failure, including a null objectModel reaching GetObject, is rethrown as
        // NotSupportedException, the type IsAvailable catches.
        throw new NotSupportedException($"Cannot get object '{objectName}' from ObjectModel", ex);
      }
    }

    /// <summary>
    /// Static, so it silences fetch logging for all instances of all derived classes; the method
    /// and property log helpers still log.
    /// </summary>
    public static bool DisableOMObjectLogging { get; set; }

    private object GetObjectForSTAThread(Thread thread)
    {
      lock (threadMapLock)
      {
        // Pruning runs only when more than five threads are recorded. It iterates a copy, because
        // removing entries while enumerating the map itself would throw. For example, six entries
        // with two dead threads leave four.
        if (threadOMObjectMap.Count > 5)
        {
          // Check for OM items from dead threads and remove them
          foreach (var thr in new Dictionary<object, object>(threadOMObjectMap).Keys)
          {
            var t = thr as Thread;
            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (t == null || t.IsAlive == false)
            {
              threadOMObjectMap.Remove(thr);
            }
          }
        }

        // The fetch runs under threadMapLock, so first accesses from different threads happen one
        // after another.
        if (!threadOMObjectMap.ContainsKey(thread))
        {
          threadOMObjectMap[thread] = GetObjectFromObjectModel();
        }
        return threadOMObjectMap[thread];
      }
    }
    
    protected string ObjectName
    {
      get { return this.objectName; }
    }

    protected void LogObjectModelMethodCall(string methodName, string logParametersMessage)
    {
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
  }

}
