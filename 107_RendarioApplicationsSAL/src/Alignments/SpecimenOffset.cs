/*
 * Placeholder offset that ignores its constructor arguments. Every read returns a new default
 * Position, writes are discarded, the event is never raised here and IsAvailable is always false.
 */
namespace Rendario.Applications.SAL.Alignments
{
    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using System;
    using System.Runtime.CompilerServices;

    internal class SpecimenOffset : ISpecimenOffset, IWritableActualValue<Position>
    {
        public SpecimenOffset(ISessionInformation sessionInfo, string objectName)
        {
        }

        public event EventHandler<EventArgs<Position>> ActualValueChanged;

        public Position ActualValue
        {
            get =>
                new Position();
            set
            {
            }
        }

        public bool IsAvailable => false;
    }
}
