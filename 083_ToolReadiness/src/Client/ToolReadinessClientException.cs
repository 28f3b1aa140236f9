/*
 * Exception the client throws for failed requests, carrying only a message.
 */
using System;

namespace ToolReadiness.Client
{
    [Serializable]
    public class ToolReadinessClientException : Exception
    {
        public ToolReadinessClientException(string message)
            : base(message)
        {
        }
    }
}
