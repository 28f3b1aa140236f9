using System;

using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Patterning
{
    internal class ChargeControl : IChargeControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChargeControl" /> class.
        /// </summary>
        /// <param name="sessionInformation">Object of SessionInformation</param>
        public ChargeControl(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInformation)
        {
        }

        /// <summary>
        /// ChargeControl is available
        /// </summary>
        public bool IsAvailable
        {
            // False, so callers can skip Enabled and Name, which both throw.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable].
        /// </summary>
        /// <value><c>true</c> if [enable]; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get
            {
                // Reading throws as well as writing, so no default state can be queried.
                throw new ChargeControlNotSupportedException();
            }
            set
            {
                throw new ChargeControlNotSupportedException();
            }
        }

        /// <summary>
        /// Name of charge method.
        /// </summary>
        public string Name
        {
            get 
            {
                throw new ChargeControlNotSupportedException();
            }
        }
    }
}
