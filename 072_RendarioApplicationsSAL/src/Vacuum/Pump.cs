using Rendario.Applications.SAL.Infrastructure;
using AppSal = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// This object controls the pump action of the microscope.
    /// </summary>
    internal class Pump : ObjectModelAction, IPump
    {
        #region Public Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="Pump"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public Pump(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
