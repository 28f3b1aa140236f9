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

        public override string ToString() => $"branch {Branch}, step {TiltStep}";
    }
}
