/*
 * Models the ion column as a vacuum compartment that owns a source child and a bottom child. Both
 * are created once in the constructor and then only returned by getters.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP compartment ion column.
    /// </summary>
    internal class IonColumnVacuumCompartment : VacuumCompartment, IIonColumnCompartement
    {
        IIonColumnSourceCompartement ionColumnSource;
        IIonColumnBottomCompartement ionColumnBottom;

        public IonColumnVacuumCompartment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // A parent named X yields children X.Source and X.Bottom, each created through
            // SalLogger.Create as its concrete class and stored as its interface.
            ionColumnSource = SalLogger.Create<IonColumnSource, IIonColumnSourceCompartement>(sessionInfo, objectName + ".Source");
            ionColumnBottom = SalLogger.Create<IonColumnBottom, IIonColumnBottomCompartement>(sessionInfo, objectName + ".Bottom");
        }

        /// <summary>
        /// Return IonColumnSouceCompartment
        /// </summary>
        public IIonColumnSourceCompartement Source
        {
            get { return ionColumnSource; }
        }

        ///<summary>
        /// Return IonColumnBottomCompartment
        /// </summary>
        public IIonColumnBottomCompartement Bottom
        {
            get { return ionColumnBottom; }
        }
    }
}
