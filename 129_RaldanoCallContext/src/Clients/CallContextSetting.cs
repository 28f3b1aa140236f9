/*
 * Puts a new root CallContextData into the shared store on construction and sets the store's Data
 * back to null on Dispose, so the context spans a using block.
 */
using System;

namespace Raldano.CallContext.Clients
{
  /// <summary>Sets the call context data on instantiation and resets it on disposal</summary>
  public class CallContextSetting : IDisposable
  {
    private bool isDisposed;

    public CallContextSetting(PublicCallContextData publicCallContextData)
    {
      this.isDisposed = false;

      var callContextData = new CallContextData(publicCallContextData);

      CallContextStore.Instance.Data = callContextData;
    }

    protected virtual void Dispose(bool disposing)
    {
      // After the first Dispose, the flag makes later calls do nothing.
      if (!this.isDisposed)
      {
        if (disposing)
        {
          CallContextStore.Instance.Data = null;
        }

        this.isDisposed = true;
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
    }
  }
}
