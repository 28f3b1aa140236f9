namespace Rendario.SharedObjects
{
    /// <summary>
    /// Delegate for Log writer.
    /// </summary>
    /// <param name="message">Message to write.</param>
    public delegate void LogWrite(string message);

    /// <summary>
    /// T appears only as a type parameter; LogContents sends each message through the writer it is
    /// given.
    /// </summary>
    public interface IDisposableObjectTracer<T>
    {
        void LogContents(LogWrite writer);
    }
}
