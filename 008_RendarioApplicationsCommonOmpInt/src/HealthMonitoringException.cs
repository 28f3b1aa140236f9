/*
 * An exception for health monitoring errors, with constructors for no message, a message, or a
 * message and the exception that caused it.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class HealthMonitoringException : Exception
    {
        public HealthMonitoringException()
        {
        }

        public HealthMonitoringException(string message) : base(message)
        {
        }

        public HealthMonitoringException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
