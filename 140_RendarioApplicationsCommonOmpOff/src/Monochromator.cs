/*
 * Simulates a monochromator offline. Its state is read from the shared OfflineConfiguration, the
 * shift offsets and focus start at fixed values, and user changes are limited by private ranges.
 * Shift requests are passed through a clamp helper, while a focus request that fails the limits
 * check is simply not applied, so the two setters treat out-of-range input differently.
 */
namespace Rendario.Applications.Common.Omp.Offline
{ 
	using System;
	using Rendario.Applications.Common.Omp.Interface;
	using Rendario.Applications.Common.Omp.Interface.HelperClasses;
	using Rendario.Applications.Common.Omp.Interface.Types;

	/// <summary/>
	internal class Monochromator : IMonochromator, IMonochromatorEvents
	{
		/// <summary>
		/// These bounds are used only by the two setters below, and the X and Y shifts each have
		/// their own range.
		/// </summary>
		private readonly (double min, double max) _shiftLimitsX = (-15.92904, 15.92843);
		private readonly (double min, double max) _shiftLimitsY = (-11.2683, 11.26795);
		private readonly (double min, double max) _focusLimits = (-456, 1693);

		/// <inheritdoc cref="IMonochromator" />
		public IMonochromatorEvents Events => this;

		/// <inheritdoc cref="IMonochromator" />
		public MonochromatorState State => OfflineConfiguration.MonochromatorState;

		/// <inheritdoc cref="IMonochromatorEvents" />
#pragma warning disable 67
		public event Action<MonochromatorState> StateChanged = _ => { };
#pragma warning restore 67

		/// <summary/>
		public MonochromatorShiftOffset ShiftOffsetX { get; } = new MonochromatorShiftOffset(0.5, 0.2);

		/// <summary/>
		public MonochromatorShiftOffset ShiftOffsetY { get; } = new MonochromatorShiftOffset(-0.4, 0.4);

		/// <summary/>
		public MonochromatorFocus Focus { get; } = new MonochromatorFocus(2, 20);

		/// <summary/>
		public void SetUserShiftOffset(double x, double y)
		{
			// Each axis is clamped against its own bounds, so X and Y are limited independently of
			// each other.
			ShiftOffsetX.UserShift = LimitsHelper.ClampValue(x, _shiftLimitsX.min, _shiftLimitsX.max);
			ShiftOffsetY.UserShift = LimitsHelper.ClampValue(y, _shiftLimitsY.min, _shiftLimitsY.max);
		}
		
		/// <summary/>
		public void SetUserFocus(double value)
		{
			// A value that fails this check leaves Focus.UserFocus unchanged and reports no error.
			if (LimitsHelper.IsInLimits(value, _focusLimits.min, _focusLimits.max))
			{
				Focus.UserFocus = value;
			}
		}
	}
}
