namespace Rendario.Applications.SAL.SpecimenExchange
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Class representing a Holder used with this platform
    /// </summary>
    public class Holder : IHolder
    {
        /// <summary>
        /// Placeholder holder; arguments are ignored and the holder reports itself unavailable.
        /// </summary>
        public Holder(ISessionInformation sessionInfo,
                      string objectName)
        {
        }

        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
    }
}
