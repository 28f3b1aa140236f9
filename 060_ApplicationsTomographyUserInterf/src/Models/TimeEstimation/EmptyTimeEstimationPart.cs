/*
 * Null-object time estimation part: a single shared instance with no children, no optics or area,
 * and zero duration, so it adds nothing wherever a real part is expected.
 */
using System;
using System.Collections.Generic;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.UserInterfaceWpf.Models.TimeEstimation
{
    public class EmptyTimeEstimationPart : ITimeEstimationPart
    {
        public static ITimeEstimationPart Instance { get; } = new EmptyTimeEstimationPart();

        public string Name { get; } = "Empty";
        /// <summary>
        /// An empty shared array, so callers can iterate the children without a null check.
        /// </summary>
        public IList<ITimeEstimationPart> ChildParts { get; } = Array.Empty<ITimeEstimationPart>();

        /// <summary>
        /// The private constructor keeps Instance as the only object.
        /// </summary>
        private EmptyTimeEstimationPart()
        {
        }

        public double OwnDuration { get; }

        public CommonPresetEnum? Optics { get; }

        public LowDoseTemplateArea? TemplateArea { get; }

        public bool RepeatForEachArea { get; }

        public int GetTotalCount(int parentExecutionCount)
        {
            // Passes the parent's count through unchanged, while the duration and upcoming count
            // are zero.
            return parentExecutionCount;
        }

        public double GetTotalDuration(ITimeEstimationPart setOpticsEstimation, ITimeEstimationPart moveToAreaEstimation, ExecutionStep fromStep, int exposureAreas,
            int parentExecutionCount = 1)
        {
            return 0d;
        }

        public IReadOnlyCollection<CommonPresetEnum> GetOpticsPresetUsage(ExecutionStep fromStep, int parentExecutionCount = 1)
        {
            return Array.Empty<CommonPresetEnum>();
        }

        public int GetUpcomingCount(ExecutionStep executionStep, int parentExecutionCount = 1)
        {
            return 0;
        }

        public ITimeEstimationPart WithCondition(Func<bool> condition)
        {
            // Conditions and explicit executions are ignored and the same instance is returned, so
            // chained calls stay empty.
            return this;
        }

        public ITimeEstimationPart WithExplicitExecutions(IReadOnlyDictionary<int, System.Collections.Generic.ISet<int>> executions)
        {
            return this;
        }
    }
}
