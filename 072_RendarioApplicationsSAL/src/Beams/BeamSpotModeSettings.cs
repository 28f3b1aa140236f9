/*
 * Spot-mode settings for one beam, built on two object-model wrappers that share the name
 * beamName.SpotModeSettings. OMBeamSpotModeSettings holds the spot position and its change
 * notification, and OMObjectBeamDriftCorrectionParameters holds the drift-correction time offset
 * and per-axis parameters. Position reads and writes coordinates unchanged, while
 * CorrectedPosition rescales Y on write. The drift-correction members rewrap failures as
 * SALBeamsException.
 */
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Windows;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.Beams
{
	public class BeamSpotModeSettings : IBeamSpotModeSettings, IBeamDriftCorrectionParameters
	{
		private const string SpotModeSettingsObjectModelName = "SpotModeSettings";

		private readonly OMBeamSpotModeSettings _beamSpotModeSettings;

		private readonly OMObjectBeamDriftCorrectionParameters beamDriftCorrectionParameters;

		public BeamSpotModeSettings(ISessionInformation sessionInfo, string beamSpotModeSettingObjectName)
		{
			string objectModelName = $"{beamSpotModeSettingObjectName}.{SpotModeSettingsObjectModelName}";
			this._beamSpotModeSettings = new OMBeamSpotModeSettings(sessionInfo, objectModelName);
			this.beamDriftCorrectionParameters = new OMObjectBeamDriftCorrectionParameters(sessionInfo, objectModelName);
		}

		/// <summary>
		/// The position of the beam when operating in spot mode.
		/// </summary>
		public Point Position
		{
			get
			{
				this._beamSpotModeSettings.GetPosition(out double x, out double y);
				return new Point(x, y);
			}
			set { this._beamSpotModeSettings.SetPosition(value.X, value.Y); }
		}

		/// <summary>
		/// The getter returns the stored position as is; only the setter rescales. A point written
		/// here therefore reads back with a different Y unless Y is 0.5.
		/// </summary>
		public Point CorrectedPosition
		{
			get
			{
				this._beamSpotModeSettings.GetPosition(out double x, out double y);
				return new Point(x, y);
			}
			set
			{
				// Shrinks Y's distance from 0.5 by a factor of 1.5: Y = 0 gives about 0.1667, Y =
				// 1 gives about 0.8333, and Y = 0.5 stays 0.5. X is passed through unchanged.
				double yCorrected = 0.5 - (0.5 - value.Y) / 1.5;
				this._beamSpotModeSettings.SetPosition(value.X, yCorrected);
			}
		}

		public event EventHandler<EventArgs<PointDouble>> correctedPositionChanged;

		/// <summary>
		/// Explicit interface event: the inner object's CorrectedPositionChanged is hooked only
		/// while at least one handler is attached here, and unhooked when the last one is removed.
		/// </summary>
		event EventHandler<EventArgs<PointDouble>> IBeamSpotModeSettings.CorrectedPositionChanged
		{
			add
			{
				if (correctedPositionChanged == null)
				{
					_beamSpotModeSettings.CorrectedPositionChanged += OnCorrectedPositionChanged;
				}
				correctedPositionChanged += value;
			}
			remove
			{
				correctedPositionChanged -= value;
				if (correctedPositionChanged == null)
				{
					_beamSpotModeSettings.CorrectedPositionChanged -= OnCorrectedPositionChanged;
				}
			}
		}

		/// <summary>
		/// Ignores the inner event's payload and re-reads the position from the object model, once
		/// for X and once for Y. The event is raised with this instance as sender.
		/// </summary>
		private void OnCorrectedPositionChanged(object sender, EventArgs<PointDouble> e)
		{
			this.correctedPositionChanged?.Invoke(this,
				new EventArgs<PointDouble>(new PointDouble(this.CorrectedPosition.X, this.CorrectedPosition.Y)));
		}
		
		public Time TimeOffset
		{
			get
			{
				try
				{
					return new Time(beamDriftCorrectionParameters.GetTimeOffset());
				}
				catch (Exception e)
				{
					throw new SALBeamsException("Cannot get the TimeOffset.", e);
				}
			}
		}

		public DcmDriftCorrectionParametersSingleAxis XParams
		{
			get
			{
				try
				{
					return beamDriftCorrectionParameters.GetXParams();
				}
				catch (Exception e)
				{
					throw new SALBeamsException("Cannot get the Drift correction parameters axis value of X.", e);
				}
			}
		}

		public DcmDriftCorrectionParametersSingleAxis YParams
		{
			get
			{
				try
				{
					return beamDriftCorrectionParameters.GetYParams();
				}
				catch (Exception e)
				{
					throw new SALBeamsException("Cannot get the Drift correction parameters axis value of Y", e);
				}
			}
		}

		/// <summary>
		/// Sends the raw value from Time.GetValue together with both axis parameter sets in a
		/// single call. Any failure comes back as SALBeamsException.
		/// </summary>
		public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
		{
			try
			{
				beamDriftCorrectionParameters.SetXYParams(timeOffset.GetValue(), valueX, valueY);
			}
			catch (Exception e)
			{
				throw new SALBeamsException("Cannot set the Drift correction XY axis parameters.", e);
			}
		}
	}
}
