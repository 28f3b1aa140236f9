/*
 * Defines the Connected string constant in the server-sent events namespace.
 */
namespace ToolReadiness.Client.ServerSentEvents
{
    internal class Constants
    {
        public const string Connected = "Connected";
    }
}
