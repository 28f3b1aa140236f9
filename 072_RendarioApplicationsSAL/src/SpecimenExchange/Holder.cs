/*
 * Holder whose IsAvailable is always false; the constructor ignores the session and name.
 */
#region

using Rendario.Applications.SAL.Infrastructure;
using ObjectFactory = Rendario.Applications.SAL.Infrastructure.ObjectFactory;

#endregion

namespace Rendario.Applications.SAL.SpecimenExchange
{
  public class Holder: IHolder
  {
    #region Construction / Destruction

    public Holder(ISessionInformation sessionInfo, string objectName)
    {

    }

    #endregion
    public bool IsAvailable => false;
  }
}
