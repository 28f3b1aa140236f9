/*
 * Reports the quick-flip holder control as unavailable whatever session or object name it was
 * built with.
 */
using System;

namespace Rendario.Applications.SAL.Positioning
{
	/// <summary>
	/// Implementation of the <see cref="IQuickFlipHolderControl"/> interface.
	/// </summary>
	public class QuickFlipHolderControl :  Infrastructure.ObjectModelObject, IQuickFlipHolderControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public QuickFlipHolderControl(Infrastructure.ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
			
		}

		/// <inheritdoc/>
		public override bool IsAvailable { get { return (false); } }

		/// <inheritdoc/>
		public void FlipHolders(System.Collections.Generic.IEnumerable<IQuickFlipHolderTargetState> targetStates)
		{
			// Throws on every call, even for an empty list of target states.
			throw new NotSupportedException();
		}
	}
}
