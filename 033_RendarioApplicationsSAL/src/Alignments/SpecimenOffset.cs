/*
 * Implements the specimen offset contract without reaching the instrument: the constructor keeps
 * nothing from its arguments, reading or writing ActualValue throws NotSupportedException, and
 * reading IsAvailable throws NotImplementedException, so callers cannot use either property to
 * probe for support.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Alignments
{
    public class SpecimenOffset : ISpecimenOffset
    {
        public SpecimenOffset(ISessionInformation sessionInfo, string objectName)
        {
        }

        public Position ActualValue
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public bool IsAvailable
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public event EventHandler<EventArgs<Applications.SAL.Position>> ActualValueChanged;
    }
}
