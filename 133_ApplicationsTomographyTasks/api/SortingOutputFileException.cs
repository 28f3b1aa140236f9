// Added: the failure to sort an output file of a tilt series, as SortOutputFileTask reports it.
using System;

namespace Applications.Tomography.Tasks
{
    public class SortingOutputFileException : Exception
    {
        public SortingOutputFileException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
