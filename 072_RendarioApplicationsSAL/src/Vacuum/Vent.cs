using Rendario.Applications.SAL.Infrastructure;
using AppSal = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// This object controls the vent action of the microscope.
    /// </summary>
    internal class Vent : ObjectModelAction, IVent
    {
        #region Public Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="Vent"/> object.
        /// </summary>
        /// <param name="sessionInfo">The session information to use to communicate with the backend microscope.</param>
        /// <param name="objectName">The name of the microscope object that represents this object.</param>
        public Vent(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
