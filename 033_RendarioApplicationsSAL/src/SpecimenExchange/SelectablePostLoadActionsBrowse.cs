/*
 * Reads the string parameter at a fixed alignment address and decodes it into PostLoadAction flags
 * through XtPostLoadActionConverter.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SelectablePostLoadActionsBrowse : ObjectModelParameterString, ISelectablePostLoadActionsBrowse 
    {
        private const string ObjectAddress = "Instrument.Alignments.Exchange.SelectablePostLoadActionsBrowse";
        public SelectablePostLoadActionsBrowse(ISessionInformation sessionInfo) : base(sessionInfo, ObjectAddress)
        {
        }

        /// <summary>
        /// Decoded on each read, where an unrecognised phrase is logged and adds no flag.
        /// </summary>
        public PostLoadAction EnumValue => XtPostLoadActionConverter.StringToEnum(ActualValue);
    }
}
