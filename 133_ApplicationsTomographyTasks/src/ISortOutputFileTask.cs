/*
 * Task contract for sorting a tilt series output file, given a directory, a file name pattern and
 * write-only flags. It raises SortingInProgress with a boolean argument.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface ISortOutputFileTask : ITask
    {
        string TiltSeriesOutputDirectory { get; set; }

        string TiltSeriesOutputFileNamePattern { get; set; }

        bool IsSortRequired { set; }

        bool IsBatch { set; }

        event EventHandler<bool> SortingInProgress;
    }
}
