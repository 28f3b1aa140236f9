/*
 * Integer scan-interlacing parameter with a starting value of 1 and limits of 1 and 8. It is
 * paired with a second integer parameter under appliedObjectName, with the same start and limits,
 * which tracks the applied value. Changes to the applied parameter's actual value are re-raised as
 * AppliedValueChanged with this object as the sender. IsApplied compares the two actual values, so
 * it changes whenever either side changes.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	using System;

	internal class OffLineScanInterlacing : ObjectModelParameterInteger, IScanInterlacing
	{
		private ObjectModelParameterInteger appliedValueImplementation;

		public OffLineScanInterlacing(ISessionInformation sessionInfo, string objectName, string appliedObjectName) : base(sessionInfo, objectName, 1, new Limits<int>(1, 8))
		{
			this.appliedValueImplementation = new ObjectModelParameterInteger(sessionInfo, appliedObjectName, 1, new Limits<int>(1, 8));
            this.appliedValueImplementation.ActualValueChanged += this.AppliedValueImplementation_ActualValueChanged;
		}

        private void AppliedValueImplementation_ActualValueChanged(object sender, Rendario.EventArgs<int> e)
        {
            this.AppliedValueChanged?.Invoke(this, e);
        }

        public int AppliedValue
		{
			get { return this.appliedValueImplementation.ActualValue; }
		}

		public bool IsApplied
		{
			// For example, an actual value of 4 with an applied value of 2 gives false; once the
			// applied parameter also reads 4, it gives true.
			get { return this.AppliedValue == this.ActualValue; }
		}

		public event EventHandler<Rendario.EventArgs<int>> AppliedValueChanged;
	}
}
