using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents call request from a client to a service.
    /// </summary>
    public class CallRequest
    {
        /// <summary>
        /// Kept private so parameters can only be appended; their order is the order in which
        /// AddParameter was called.
        /// </summary>
        private readonly List<CallParameter> parameters;

        /// <summary>
        /// Creates new empty call request.
        /// </summary>
        public CallRequest()
        {
            parameters = new List<CallParameter>();
        }

        /// <summary>
        /// Session ID of the client.
        /// </summary>
        public string SessionId { get; set; }
        
        /// <summary>
        /// Executing object of the method to be called.
        /// </summary>
        public ObjectReference ExecutingObject { get; set; }
        
        /// <summary>
        /// Name of the method to be called.
        /// </summary>
        public string MethodName { get; set; }
        
        /// <summary>
        /// Exchange ID of the call request.
        /// </summary>
        public int ExchangeId { get; set; }
        
        /// <summary>
        /// Parameters of the method to be called.
        /// </summary>
        public IReadOnlyList<CallParameter> Parameters => parameters;
        
        /// <summary>
        /// The correlation data of this request.
        /// 
        /// Must be null and it is filled by the client when the request is sent and processed by the remote side.
        /// </summary>
        public CorrelationData CorrelationData { get; set; }

        /// <summary>
        /// Adds new parameter to the call request.
        /// </summary>
        /// <param name="parameter">Parameter to be added.</param>
        public void AddParameter(CallParameter parameter)
        {
            // Duplicate parameter names are not rejected. The client overwrites CorrelationData on
            // every call, and sets it to null when no call context is set.
            parameters.Add(parameter);
        }
    }
}
