namespace Rendario.AutoStar.Tasks.AutoCtf {
    /// <summary>
    /// Each Create method throws when its task is unsupported, so callers should check
    /// IsTaskSupported or the matching Is...Supported method first rather than rely on catching the
    /// exception. IsTaskSupported answers by TaskId alone, while the per-task methods also report
    /// why through "explanation", which is empty exactly when the result is true. An implementation
    /// must keep the two forms in agreement for every TaskId, and each Create method must succeed
    /// whenever its check returns true. A new TaskId member therefore needs its own Create and
    /// Is...Supported pair here, and IsTaskSupported must handle it.
    /// </summary>
    public interface IFactory {
        // Returns the value "true" if the task indicated by "taskId" is supported
        // by this instance of AutoCtf, in the sense that the Create... method for
        // that instance will successfully create an instance of the associated task;
        // returns the value "false" if the task indicated by "taskId" is not supported.
        bool IsTaskSupported(TaskId taskId);

        // Creates and returns an instance of ComaCorrectionTask if the microscope is capable
        // of supporting that task, throws an exception otherwise.
        IComaCorrectionTask CreateComaCorrectionTask();

        // Returns the value "true" if the microscope is capable of supporting a ComaCorrectionTask, in which case string "explanation" will be an empty string;
        // returns the value "false" if the microscope is not capable of supporting a ComaCorrectionTask, in which case string "explanation" will be some
        // human-readable text explaining why the microscope is not capable.
        bool IsComaCorrectionTaskSupported(out string explanation);

        // Creates and returns an instance of MeasureDefocusAstigmatismTask if the microscope is capable
        // of supporting that task, throws an exception otherwise.
        IMeasureDefocusAstigmatismTask CreateMeasureDefocusAstigmatismTask();

        // Returns the value "true" if the microscope is capable of supporting a MeasureDefocusAstigmatismTask, in which case string "explanation" will be an empty string;
        // returns the value "false" if the microscope is not capable of supporting a MeasureDefocusAstigmatismTask, in which case string "explanation" will be some
        // human-readable text explaining why the microscope is not capable.
        bool IsMeasureDefocusAstigmatismTaskSupported(out string explanation);

        // Creates and returns an instance of DefocusAstigmatismCorrectionTask if the
        // microscope is capable of supporting that task, throws an exception otherwise.
        IDefocusAstigmatismCorrectionTask CreateDefocusAstigmatismCorrectionTask();


        // Returns the value "true" if the microscope is capable of supporting a DefocusAstigmatismCorrectionTask, in which case string "explanation" will be an empty string;
        // returns the value "false" if the microscope is not capable of supporting a DefocusAstigmatismCorrectionTask, in which case string "explanation" will be some
        // human-readable text explaining why the microscope is not capable.
        bool IsDefocusAstigmatismCorrectionTaskSupported(out string explanation);
    }
}
