/*
 * Defines readout-area sizes and the three task identifiers passed to IsTaskSupported.
 */
using System;

namespace Rendario.AutoStar.Tasks.AutoCtf
{
	public enum FixedReadoutArea
	{
		Full	= 0,
		Half	= 1,
		Quarter	= 2,
		Eighth	= 3
	};

	public enum TaskId
	{
		MeasureDefocusAstigmatismTask,
		DefocusAstigmatismCorrectionTask,
		ComaCorrectionTask
	};
}
