/*
 * Gives the source shift alignment a two-float object-model item on the memory-table pair base
 * class, which provides all behaviour; the constructor only forwards arguments.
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
	internal class ElectronBeamSourceShift : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamSourceShift
	{
		/// <summary>
		/// The object name selects the item, and the two names select its members.
		/// </summary>
		public ElectronBeamSourceShift(ISessionInformation sessionInfo, string objectName, string firstName, string secondName)
			: base(sessionInfo, objectName, firstName, secondName)
		{ }
    }
}
