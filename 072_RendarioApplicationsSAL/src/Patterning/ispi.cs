/*
 * Wraps the boolean object-model control at Instrument.Patterning.InterlacedSPIMode.Control and
 * exposes its on/off state as IsEnabled, rethrowing any read or write failure as
 * SALPatterningException.
 */
using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Patterning
{
	internal class ISPI : ObjectModelObject, IISPI
	{
		public ISPI(ISessionInformation session) : base(session, @"Instrument.Patterning.InterlacedSPIMode.Control")
		{
		}

		private IControlItemBoolean ISPIControl => (IControlItemBoolean)OMObject;

		public bool IsEnabled
		{
			get
			{
				try
				{
					// The cast to a boolean control item happens inside this try, so a failed cast
					// is wrapped too.
					return ISPIControl.Value;
				}
				catch (Exception e)
				{
					throw new SALPatterningException("Cannot get iSPI on/off status value", e);
				}
			}
			set
			{
				// IsAvailable comes from the base class; when it is false the setter throws
				// without touching the control.
				if (IsAvailable)
				{
					try
					{
						ISPIControl.SetTargetValue(value, enCallType.Blocking);
					}
					catch (Exception e)
					{
						throw new SALPatterningException("Cannot set iSPI on/off status value", e);
					}
				}
				else
				{
					throw new SALPatterningException("Cannot set iSPI on/off status value");
				}
			}
		}
	}
}
