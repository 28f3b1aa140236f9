using System;
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
	/// <summary>
	/// Sets the Specimen offset settings in the Instument
	/// </summary>
	public class SpecimenOffset : ISpecimenOffset
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sessionInfo">An instance of the SessionInformation interface.</param>
		/// <param name="objectName">The base name of this instance.</param>
		public SpecimenOffset(ISessionInformation sessionInfo, string objectName)
		{
		}

		#region ISpecimenOffset Members

		/// <summary>
		/// Gets or sets position of the Specimen Offset.
		/// </summary>
		/// <exception cref="NotSupportedException">
		/// If this is not supported by this implementation.
		/// </exception>
		public Position ActualValue { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

		/// <summary>
		/// Occurs when the position of the specimen offset has been changed.
		/// </summary>
		public event EventHandler<Rendario.EventArgs<Position>> ActualValueChanged;

		#endregion

		/// <summary>
		/// Is the setting of the Actuator supported by the microscope.
		/// </summary>
		/// <exception cref="NotImplementedException">
		/// If the Get method is not available in this implementation.
		/// </exception>
		public bool IsAvailable { get { throw new NotImplementedException(); } }
	}
}
