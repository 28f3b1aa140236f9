/*
 * Boolean control item for beam blanking that lets listeners react before a new target is stored,
 * by raising PreBeamBlank from the TargetValue setter.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Beam blanking 
	/// </summary>
	internal class BeamBlanking : ObjectModelControlItemBoolean, IBeamBlanking
	{
		#region events

		public event EventHandler<EventArgs<bool>> PreBeamBlank;

		#endregion

		#region class functions

		public BeamBlanking( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion

		#region public properties

		public override bool TargetValue
		{
			get { return base.TargetValue; }

			set
			{
				// Skipped when nobody has subscribed; handlers get the requested value while
				// base.TargetValue still holds the old one.
				if( this.PreBeamBlank != null )
				{
					this.PreBeamBlank( this, new EventArgs<bool>( value ) );
				}
				base.TargetValue = value;
			}
		}

		#endregion
	}
}
