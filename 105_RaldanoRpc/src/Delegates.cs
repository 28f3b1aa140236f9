namespace Raldano.Rpc
{
    /// <summary>Performs a call on a served object.</summary>
    public delegate CallResponse CallHandler(CallRequest callRequest);

    /// <summary>Creates the local (client-side) object that stands for the given global reference.</summary>
    public delegate object ObjectFactoryMethod(ObjectReference globalReference, IChannel channel, IScope scope);

    /// <summary>Turns an enumeration value into the text that the log shows.</summary>
    public delegate string EnumerationToStringMethod(GenericValue enumerationValue);

    /// <summary>
    /// Subscribes a served object's event; every raise is handed to the given handler. Returns the
    /// method that drops the subscription.
    /// </summary>
    public delegate SpecificEventUnregistrationMethod SpecificEventRegistrationMethod(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

    /// <summary>Drops a subscription made by a <see cref="SpecificEventRegistrationMethod"/>.</summary>
    public delegate void SpecificEventUnregistrationMethod();

    /// <summary>Registers an event that a peer asks for.</summary>
    public delegate EventRegistrationResponse EventRegistrationHandler(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

    /// <summary>Unregisters an event that a peer registered.</summary>
    public delegate EventUnregistrationResponse EventUnregistrationHandler(EventUnregistrationRequest eventUnregistrationRequest);

    /// <summary>Releases an object that a peer no longer uses.</summary>
    public delegate ObjectDestructionResponse ObjectDestructionHandler(ObjectDestructionRequest objectDestructionRequest);
}
