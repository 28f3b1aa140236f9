// Added: the base of the builders whose activity differs in TEM and STEM, written from its callers.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// Builds the TEM or the STEM activity after the operating mode of the column, or the one
    /// that the builder was given.
    /// </summary>
    public abstract class InstrumentActivityBuilderBase : ActivityBuilderBase
    {
        private readonly ColumnOperatingMode? _operatingMode;

        protected InstrumentActivityBuilderBase(ColumnOperatingMode? operatingMode = null)
        {
            _operatingMode = operatingMode;
        }

        protected bool IsStem =>
            (_operatingMode ?? OmpFactory.Instrument.Column.Mode.ColumnOperatingMode) == ColumnOperatingMode.STEM;

        public override ITask BuildTask() => IsStem ? BuildStemTask() : BuildTemTask();

        public override ITask BuildActivity(ITask task) => IsStem ? BuildStemActivity(task) : BuildTemActivity(task);

        protected abstract ITask BuildTemTask();

        protected abstract ITask BuildTemActivity(ITask task);

        protected abstract ITask BuildStemTask();

        protected abstract ITask BuildStemActivity(ITask task);
    }
}
