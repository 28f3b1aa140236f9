/*
 * Looks up named items in an object-model alias list and wraps each one in the matching SAL
 * control item, parameter or action type, named by the key used for the lookup.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;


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
        string exceptionDescription = string.Format("Cannot get object '{0}' from AliasList", keyName);
        Rendario.XT.Common.gen.IInterfaceList aliasList = (Rendario.XT.Common.gen.IInterfaceList)OMObject;
        object requestedItem;
        try
        {
            // The indexer result is typed only as object and is classified below.
            requestedItem = aliasList[keyName];
        }
        catch (Exception ex)
        {
            // Any exception from the indexer is rethrown as NotSupportedException, with the
            // original kept as the inner exception.
            throw new NotSupportedException(exceptionDescription, ex);
        }

        // The checks run in this order and the first matching interface wins, so an item
        // implementing several of them gets the earliest wrapper listed.
        if (requestedItem is Rendario.XT.Common.gen.IControlItemBoolean)
        {
            return new Instrument.ControlItemBoolean(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IControlItemFloat)
        {
            return new Instrument.ControlItemFloat(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IControlItemFloatPair)
        {
            // The pair wrapper is given the component names "first" and "second".
            return new Instrument.ControlItemFloatPair(requestedItem, keyName, "first", "second");
        }
        else if (requestedItem is Rendario.XT.Common.gen.IControlItemInteger)
        {
            return new Instrument.ControlItemInteger(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IParameterBoolean)
        {
            return new Instrument.ParameterBoolean(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IParameterFloat)
        {
            return new Instrument.ParameterFloat(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IParameterInteger)
        {
            return new Instrument.ParameterInteger(requestedItem, keyName);
        }
        else if (requestedItem is Rendario.XT.Common.gen.IAction)
        {
            return new Instrument.Action(requestedItem, keyName);
        }

        // Indescriminate types, including control item string, return null on failure.
        return null;
    }
}
}
