/*
 * Keeps one CallContextData per thread behind a process-wide Instance, which the static
 * constructor fills and whose setter lets it be replaced.
 */
using System.Threading;

namespace Raldano.CallContext
{
  public class CallContextStore : ICallContextStore
  {
    private readonly ThreadLocal<CallContextData> threadLocalStore;

    static CallContextStore() => Instance = new CallContextStore();

    public static ICallContextStore Instance { get; set; }

    public CallContextData Data
    {
      get
      {
        return this.threadLocalStore.Value;
      }
      set
      {
        this.threadLocalStore.Value = value;
      }
    }

    private CallContextStore()
    {
      // Each thread sees null until it assigns Data.
      this.threadLocalStore = new ThreadLocal<CallContextData>(() => { return null; });
    }
  }
}
