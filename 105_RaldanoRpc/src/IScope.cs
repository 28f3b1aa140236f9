using System;
using Raldano.Logging;

namespace Raldano.Rpc
{
    /// <summary>
    /// The client side of an application: it creates the primary objects of services and the local
    /// objects that stand for served ones, and serves the application's own objects back.
    /// </summary>
    public interface IScope : IDisposable
    {
        string ApplicationName { get; }

        ILogger Logger { get; }

        bool IsDisposed { get; }

        bool TryAddSpecificService(string objectType, ISpecificService specificService);

        bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod);

        ObjectReference CreatePrimaryObject(string objectType, IChannel channel);

        void SetObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod);
    }
}
