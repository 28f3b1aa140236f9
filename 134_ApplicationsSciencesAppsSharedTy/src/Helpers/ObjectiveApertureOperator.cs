/*
 * Every call looks the objective aperture mechanism up again through the microscope service, so
 * nothing about the mechanism is cached between calls. Insert and retract both gate on CanOperate
 * first. They then act only when the state differs from the target, and report success by reading
 * the state back afterwards. Apertures are matched by the text that Name builds from their
 * diameter. The disabled-check flag is the only state the instance keeps, and the async variants
 * share it.
 */
using System.Linq;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Retracts and inserts the objective aperture of the microscope. An aperture is named by its
    /// diameter in micrometres; inserting with no name puts back the aperture that was selected.
    /// A disabled mechanism is left alone (false) unless the disabled check is ignored; one already
    /// in the asked state is left as it is.
    /// </summary>
    public class ObjectiveApertureOperator : IObjectiveApertureOperator
    {
        private readonly IMicroscopeService microscopeService;
        /// <summary>
        /// Set by IgnoreDisabledCheck and never cleared, so it holds for every later call on this
        /// instance, including calls run through Task.Run.
        /// </summary>
        private bool ignoreDisabled;

        public ObjectiveApertureOperator(IMicroscopeService microscopeService)
        {
            this.microscopeService = microscopeService;
        }

        public string SelectedAperture => Name(Mechanism?.SelectedAperture);

        /// <summary>
        /// Can be null. CanOperate and the null-conditional in SelectedAperture are what keep a
        /// missing mechanism from throwing.
        /// </summary>
        private IApertureMechanism Mechanism => microscopeService.GetApertureMechanism(ApertureMechanismId.OBJ);

        public void IgnoreDisabledCheck()
        {
            ignoreDisabled = true;
        }

        public bool InsertObjectiveAperture() => InsertObjectiveAperture(null);

        public bool InsertObjectiveAperture(string objectiveApertureName)
        {
            // Read once into a local so that the checks, the selection and the state reads all act
            // on the same object.
            var mechanism = Mechanism;
            if (!CanOperate(mechanism))
            {
                return false;
            }

            if (objectiveApertureName != null)
            {
                // The first aperture whose rounded micrometre text equals the argument wins. For
                // example, a diameter of 7.0E-5 m gives "70", so "70" matches it but "70.0" does
                // not.
                var aperture = mechanism.Apertures.FirstOrDefault(a => Name(a) == objectiveApertureName);
                if (aperture == null)
                {
                    return false;
                }

                // The selection is made even when the mechanism is already inserted; in that case
                // Insert is not called afterwards.
                mechanism.SelectAperture(aperture);
            }

            if (mechanism.State != ApertureMechanismState.Inserted)
            {
                mechanism.Insert();
            }

            // The state is read after Insert, so the result is false whenever the mechanism does
            // not report Inserted at that moment.
            return mechanism.State == ApertureMechanismState.Inserted;
        }

        public bool RetractObjectiveAperture()
        {
            var mechanism = Mechanism;
            // The || short-circuits, so IsRetractable is only read on a non-null mechanism that
            // passed CanOperate.
            if (!CanOperate(mechanism) || !mechanism.IsRetractable)
            {
                return false;
            }

            if (mechanism.State != ApertureMechanismState.Retracted)
            {
                mechanism.Retract();
            }

            return mechanism.State == ApertureMechanismState.Retracted;
        }

        /// <summary>
        /// The synchronous method runs on the thread pool and its result is returned unchanged; the
        /// same applies to both insert variants.
        /// </summary>
        public Task<bool> RetractObjectiveApertureAsync() => Task.Run(() => RetractObjectiveAperture());

        public Task<bool> InsertObjectiveApertureAsync() => Task.Run(() => InsertObjectiveAperture());

        public Task<bool> InsertObjectiveApertureAsync(string objectiveApertureName) => Task.Run(() => InsertObjectiveAperture(objectiveApertureName));

        /// <summary>
        /// A blocked mechanism is refused even when the disabled check is ignored; only the
        /// Disabled state is affected by the flag.
        /// </summary>
        private bool CanOperate(IApertureMechanism mechanism) =>
            mechanism != null && !mechanism.IsBlocked && (ignoreDisabled || mechanism.State != ApertureMechanismState.Disabled);

        /// <summary>
        /// Converts the diameter from metres to micrometres, and the "0" format rounds to a whole
        /// number. For example, 5.0E-5 gives "50". A null aperture gives null.
        /// </summary>
        private static string Name(IAperture aperture) => aperture == null ? null : (aperture.Diameter * 1e6).ToString("0");
    }
}
