using System.Windows.Forms;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Implements the service interface <see cref="IHolder" />.
    /// </summary>
    public class Holder : IHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Holder"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object model class.</param>
        public Holder(ISessionInformation sessionInfo, string objectName)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable => false;
    }
}
