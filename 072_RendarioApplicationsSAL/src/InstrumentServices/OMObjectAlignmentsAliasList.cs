/*
 * Looks up a named item in a platform alignments alias list and wraps it in the matching SAL
 * control item, parameter or action type. The aliases choose the platform interface names for the
 * type tests and the SAL wrapper names for construction, because both namespaces define the same
 * names.
 */
using System;
using Rendario.XT.Common.gen;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;
using IControlItemBoolean = Rendario.XT.Common.gen.IControlItemBoolean;
using IControlItemFloat = Rendario.XT.Common.gen.IControlItemFloat;
using IControlItemFloatPair = Rendario.XT.Common.gen.IControlItemFloatPair;
using IControlItemInteger = Rendario.XT.Common.gen.IControlItemInteger;
using IParameterBoolean = Rendario.XT.Common.gen.IParameterBoolean;
using IParameterFloat = Rendario.XT.Common.gen.IParameterFloat;
using IParameterInteger = Rendario.XT.Common.gen.IParameterInteger;
using ControlItemBoolean = Rendario.Applications.SAL.Instrument.ControlItemBoolean;
using ControlItemFloat = Rendario.Applications.SAL.Instrument.ControlItemFloat;
using ControlItemFloatPair = Rendario.Applications.SAL.Instrument.ControlItemFloatPair;
using ControlItemInteger = Rendario.Applications.SAL.Instrument.ControlItemInteger;
using ParameterBoolean = Rendario.Applications.SAL.Instrument.ParameterBoolean;
using ParameterFloat = Rendario.Applications.SAL.Instrument.ParameterFloat;
using ParameterInteger = Rendario.Applications.SAL.Instrument.ParameterInteger;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public class OMObjectAlignmentsAliasList : ObjectModelObject
    {
        public OMObjectAlignmentsAliasList(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public object GetAliasItem(string keyName)
        {
            string msg = string.Format("Cannot get object '{0}' from AliasList", keyName);
            // The object-model object is used as an interface list indexed by key name.
            var il = (IInterfaceList)OMObject;
            object alignmentItem;
            // Internal Platform code: Do not log!
            try
            {
                alignmentItem = il[keyName];
            }
            catch (Exception e)
            {
                // Any lookup failure, such as an unknown key, is rethrown as NotSupportedException
                // carrying the key name, with the original exception as the inner exception.
                throw new NotSupportedException(msg, e);
            }

            // The type tests run in this order and the first match wins, so an item that
            // implements several of these interfaces gets the earliest wrapper listed.
            if (alignmentItem is IControlItemBoolean)
            {
                return new ControlItemBoolean( alignmentItem, keyName);
            }
            if (alignmentItem is IControlItemFloat)
            {
                return new ControlItemFloat( alignmentItem, keyName);
            }
            if (alignmentItem is IControlItemFloatPair)
            {
                // Float pairs are wrapped with "first" and "second" as the names of their two
                // components.
                return new ControlItemFloatPair( alignmentItem, keyName, "first", "second");
            }
            if (alignmentItem is IControlItemInteger)
            {
                return new ControlItemInteger( alignmentItem, keyName);
            }

            if (alignmentItem is IParameterBoolean)
            {
                return new ParameterBoolean( alignmentItem, keyName);
            }
            if (alignmentItem is IParameterFloat)
            {
                return new ParameterFloat( alignmentItem, keyName);
            }
            if (alignmentItem is IParameterInteger)
            {
                return new ParameterInteger(alignmentItem, keyName);
            }

            if (alignmentItem is IAction)
            {
                // Written fully qualified because Action on its own would also match System.Action
                // through the System import.
                return new Rendario.Applications.SAL.Instrument.Action(alignmentItem, keyName);
            }
            // Items of any other kind return null, so callers must check the result; only a failed
            // lookup throws.
            return null;
        }
    }
}
