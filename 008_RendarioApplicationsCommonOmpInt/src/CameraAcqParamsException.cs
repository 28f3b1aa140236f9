/*
 * An exception for camera acquisition parameter errors, made from a message alone or with its
 * inner exception.
 */
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
    public class CameraAcqParamsException : Exception
    {
        public CameraAcqParamsException(string message) : base(message)
        {
        }

        public CameraAcqParamsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
