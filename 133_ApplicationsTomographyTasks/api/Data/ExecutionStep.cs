// Added: one step of a tilt scheme (its branch and its tilt step in that branch), written from its callers.
namespace Applications.Tomography.Tasks.Data
{
    public class ExecutionStep
    {
        public static ExecutionStep InitialExecutionStep => new ExecutionStep(0, 0);

        public ExecutionStep(int branch, int tiltStep)
        {
            Branch = branch;
            TiltStep = tiltStep;
        }

        public int Branch { get; }

        public int TiltStep { get; }

        /// <summary>The first tilt step of the next branch.</summary>
        public ExecutionStep NextBranch() => new ExecutionStep(Branch + 1, 0);

        /// <summary>The next tilt step of this branch.</summary>
        public ExecutionStep NextTiltStep() => new ExecutionStep(Branch, TiltStep + 1);

        public override string ToString() => $"branch {Branch}, step {TiltStep}";
    }
}
