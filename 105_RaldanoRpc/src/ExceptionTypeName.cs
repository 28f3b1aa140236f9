namespace Raldano.Rpc
{
    /// <summary>
    /// Final list of exception names for those exceptions that are handled by the CPP implementation of the RPC
    /// infrastructure because these exceptions will have to be handled in the CPP generated code to allow
    /// the propagation of the exceptions to the client side.
    /// </summary>
    public class ExceptionTypeName
    {
        /// <summary>
        /// Matched by exact string when error data is turned into exceptions; an unlisted name maps
        /// to none of these classes.
        /// </summary>
        public const string InfrastructureException = "Raldano.Exceptions.Infrastructure.InfrastructureException";
        public const string RemoteCallFailedException = "Raldano.Exceptions.Infrastructure.RemoteCallFailedException";
        public const string UnknownException = "Raldano.Exceptions.Infrastructure.UnknownException";
    }
}
