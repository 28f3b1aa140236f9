using System.Configuration;

namespace SimplePythonPlugin.Properties
{
    /// <summary>
    /// The plug-in's settings, shared through Default.
    /// </summary>
    internal sealed class SimplePython : ApplicationSettingsBase
    {
        public static SimplePython Default { get; } = (SimplePython)Synchronized(new SimplePython());
    }
}
