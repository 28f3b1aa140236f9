/*
 * Reports charge control as unavailable. IsAvailable always returns false, and reading Enabled or
 * Name, or setting Enabled, always throws ChargeControlNotSupportedException, so callers should
 * check IsAvailable first.
 */
namespace Rendario.Applications.SAL.Patterning
{
    internal class ChargeControl : IChargeControl
    {
        public ChargeControl(Infrastructure.ISessionInformation sessionInformation)
        {

        }

        public bool IsAvailable { get { return false; } }

        public bool Enabled
        {
            get { throw new ChargeControlNotSupportedException(); }
            set { throw new ChargeControlNotSupportedException(); }
        }

        public string Name
        {
            get { throw new ChargeControlNotSupportedException(); }
        }
    }    
}
