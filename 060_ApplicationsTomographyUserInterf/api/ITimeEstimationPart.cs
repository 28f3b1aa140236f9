// Added: a part of the acquisition time estimate, written from its implementation (EmptyTimeEstimationPart).
using System;
using System.Collections.Generic;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.UserInterfaceWpf.Models.TimeEstimation
{
    /// <summary>
    /// A node of the time estimate, with its own duration and optional nested ChildParts. Its
    /// counting methods take the execution count of the enclosing part, and that count defaults to
    /// 1 when no enclosing part passes one.
    /// </summary>
    public interface ITimeEstimationPart
    {
        string Name { get; }

        IList<ITimeEstimationPart> ChildParts { get; }

        double OwnDuration { get; }

        CommonPresetEnum? Optics { get; }

        LowDoseTemplateArea? TemplateArea { get; }

        bool RepeatForEachArea { get; }

        int GetTotalCount(int parentExecutionCount);

        /// <summary>
        /// The caller passes in the parts that estimate setting optics and moving to an area, along
        /// with the step to count from and the number of exposure areas.
        /// </summary>
        double GetTotalDuration(ITimeEstimationPart setOpticsEstimation, ITimeEstimationPart moveToAreaEstimation, ExecutionStep fromStep, int exposureAreas, int parentExecutionCount = 1);

        IReadOnlyCollection<CommonPresetEnum> GetOpticsPresetUsage(ExecutionStep fromStep, int parentExecutionCount = 1);

        int GetUpcomingCount(ExecutionStep executionStep, int parentExecutionCount = 1);

        ITimeEstimationPart WithCondition(Func<bool> condition);

        ITimeEstimationPart WithExplicitExecutions(IReadOnlyDictionary<int, ISet<int>> executions);
    }
}
