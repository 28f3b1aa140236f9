// Added: the failure of a file operation for want of disc space on the path it names, as SortOutputFileTask catches it.
using System;

namespace Applications.Tomography.Tasks
{
    public class NotEnoughDiscSpaceException : Exception
    {
        public NotEnoughDiscSpaceException(string path) : base("There is not enough disc space on " + path + ".")
        {
            Path = path;
        }

        public string Path { get; }
    }
}
