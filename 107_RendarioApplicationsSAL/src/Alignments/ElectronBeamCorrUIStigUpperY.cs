/*
 * Exposes a two-member float object-model item as the upper Y stigmator on the memory-table pair
 * base class; it matches the X variant except for its interface.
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
	internal class ElectronBeamCorrUIStigUpperY : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamCorrUIStigUpperY
	{
		/// <summary>
		/// The object name selects the item, and the two names select its members; all four go to
		/// the base as given.
		/// </summary>
		public ElectronBeamCorrUIStigUpperY(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{ }
    }
}
