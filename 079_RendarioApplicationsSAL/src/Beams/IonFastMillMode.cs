/*
 * Exposes ion fast mill mode as a boolean control item on the named object-model object. All of
 * its behaviour comes from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.API.Instrument.Implementation;

namespace Rendario.Applications.SAL.Beams
{
   public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
    {
       /// <summary>
       /// Constructor
       /// </summary>
       public IonFastMillMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
