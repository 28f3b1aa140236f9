/*
 * Defines where the current call context is read and written.
 */
namespace Raldano.CallContext
{
    public interface ICallContextStore
  {
    CallContextData Data { get; set; }
  }
}
