/*
 * Presents the source tilt as a two-float object-model item on the memory-table pair base class;
 * the two constructors differ only in whether a start value and limits are given.
 */
using System.Windows;
using System.Linq.Expressions;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using Rendario.Applications.SAL.Limits;
using System.Windows.Threading;

namespace Rendario.Applications.SAL.Alignments
{
    internal class ElectronBeamSourceTilt : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamSourceTilt
	{
		/// <summary>
		/// Supplies no initial target or limits.
		/// </summary>
		public ElectronBeamSourceTilt(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{ }

		/// <summary>
		/// Adds a starting target as a Point and the Point limits that bound it, both passed
		/// straight to the base.
		/// </summary>
		public ElectronBeamSourceTilt(ISessionInformation sessionInfo, string objectName, string firstName, string secondName, Point initialTargetvalue, Limits<Point> limits)
			: base(sessionInfo, objectName, firstName, secondName, initialTargetvalue, limits)
		{}
	}
}
