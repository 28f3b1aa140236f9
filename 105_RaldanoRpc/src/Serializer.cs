/*
 * Maps every request and response of the protocol, field by field, between the library's classes
 * and the generated protobuf messages, in both directions. Strings become "" on the way out
 * because protobuf string fields refuse null, and they come back as "" rather than null. Integer
 * IDs and counts switch between int and uint by plain casts, and enums switch by their numeric
 * value. Parameters, arguments and return values go through the recursive SerializeGenericValue
 * and DeserializeGenericValue. Object references travel as type, service ID, object ID and
 * lifetime only.
 */
using System;
using Google.Protobuf;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{
    /// <summary>
    /// Converts the library's requests, responses and values to the messages of its gRPC protocol
    /// and back. Object references travel in their global form; a null string travels as empty.
    /// </summary>
    internal class Serializer
    {
        /// <summary>
        /// The begin request has no fields, so both directions just create an empty message.
        /// </summary>
        public SessionBeginRequest DeserializeSessionBeginRequest(Grpc.SessionBeginRequest request) => new SessionBeginRequest();

        public Grpc.SessionBeginRequest SerializeSessionBeginRequest(SessionBeginRequest request) => new Grpc.SessionBeginRequest();

        /// <summary>
        /// A session begin response with no assigned ID sends "" and is read back as "", not null.
        /// </summary>
        public Grpc.SessionBeginResponse SerializeSessionBeginResponse(SessionBeginResponse response) =>
            new Grpc.SessionBeginResponse { AssignedSessionId = response.AssignedSessionId ?? "", ErrorData = SerializeErrorData(response.ErrorData) };

        public SessionBeginResponse DeserializeSessionBeginResponse(Grpc.SessionBeginResponse response) =>
            new SessionBeginResponse { AssignedSessionId = response.AssignedSessionId, ErrorData = DeserializeErrorData(response.ErrorData) };

        /// <summary>
        /// Session end requests carry the session ID both ways; a null one arrives as "".
        /// </summary>
        public SessionEndRequest DeserializeSessionEndRequest(Grpc.SessionEndRequest request) => new SessionEndRequest { SessionId = request.SessionId };

        public Grpc.SessionEndRequest SerializeSessionEndRequest(SessionEndRequest request) => new Grpc.SessionEndRequest { SessionId = request.SessionId ?? "" };

        public Grpc.SessionEndResponse SerializeSessionEndResponse(SessionEndResponse response) => new Grpc.SessionEndResponse { ErrorData = SerializeErrorData(response.ErrorData) };

        public SessionEndResponse DeserializeSessionEndResponse(Grpc.SessionEndResponse response) => new SessionEndResponse { ErrorData = DeserializeErrorData(response.ErrorData) };

        /// <summary>
        /// Object creation asks by object type only; the created object's reference comes back in
        /// the response.
        /// </summary>
        public ObjectCreationRequest DeserializeObjectCreationRequest(Grpc.ObjectCreationRequest request) => new ObjectCreationRequest { ObjectType = request.ObjectType };

        public Grpc.ObjectCreationRequest SerializeObjectCreationRequest(ObjectCreationRequest request) => new Grpc.ObjectCreationRequest { ObjectType = request.ObjectType ?? "" };

        public Grpc.ObjectCreationResponse SerializeObjectCreationResponse(ObjectCreationResponse response) =>
            new Grpc.ObjectCreationResponse { CreatedObject = SerializeObjectReference(response.CreatedObject), ErrorData = SerializeErrorData(response.ErrorData) };

        public ObjectCreationResponse DeserializeObjectCreationResponse(Grpc.ObjectCreationResponse response) =>
            new ObjectCreationResponse { CreatedObject = DeserializeObjectReference(response.CreatedObject), ErrorData = DeserializeErrorData(response.ErrorData) };

        /// <summary>
        /// Use count and exchange ID are cast to uint; in an unchecked context -1 becomes
        /// 4294967295, and the (int) cast on the other side turns it back into -1.
        /// </summary>
        public Grpc.ObjectDestructionRequest SerializeObjectDestructionRequest(ObjectDestructionRequest request) =>
            new Grpc.ObjectDestructionRequest
            {
                SessionId = request.SessionId ?? "",
                TargetObject = SerializeObjectReference(request.TargetObject),
                UseCount = (uint)request.UseCount,
                ExchangeId = (uint)request.ExchangeId
            };

        /// <summary>
        /// Protobuf strings are never null, so a session ID missing on the wire becomes "" here.
        /// </summary>
        public ObjectDestructionRequest DeserializeObjectDestructionRequest(Grpc.ObjectDestructionRequest request) =>
            new ObjectDestructionRequest
            {
                SessionId = request.SessionId,
                TargetObject = DeserializeObjectReference(request.TargetObject),
                UseCount = (int)request.UseCount,
                ExchangeId = (int)request.ExchangeId
            };

        /// <summary>
        /// The exchange ID is copied back unchanged; it is the value by which a reverse stream
        /// matches a response to its request, and a null ErrorData leaves the error field unset.
        /// </summary>
        public Grpc.ObjectDestructionResponse SerializeObjectDestructionResponse(ObjectDestructionResponse response) =>
            new Grpc.ObjectDestructionResponse { ErrorData = SerializeErrorData(response.ErrorData), ExchangeId = (uint)response.ExchangeId };

        public ObjectDestructionResponse DeserializeObjectDestructionResponse(Grpc.ObjectDestructionResponse response) =>
            new ObjectDestructionResponse { ErrorData = DeserializeErrorData(response.ErrorData), ExchangeId = (int)response.ExchangeId };

        public Grpc.CallRequest SerializeCallRequest(CallRequest request)
        {
            // Correlation data and the executing object are null-safe: a null one leaves its
            // message field unset.
            var grpcRequest = new Grpc.CallRequest
            {
                SessionId = request.SessionId ?? "",
                ExecutingObject = SerializeObjectReference(request.ExecutingObject),
                MethodName = request.MethodName ?? "",
                ExchangeId = (uint)request.ExchangeId,
                CorrelationData = SerializeCorrelationData(request.CorrelationData)
            };
            // The parameter name is stored on the value message itself, since the repeated field
            // holds plain generic values; order is kept.
            foreach (var parameter in request.Parameters)
            {
                var grpcValue = SerializeGenericValue(parameter.Value);
                grpcValue.Name = parameter.Name ?? "";
                grpcRequest.Parameters.Add(grpcValue);
            }
            return grpcRequest;
        }

        public CallRequest DeserializeCallRequest(Grpc.CallRequest grpcRequest)
        {
            // The executing object is read back as a global reference; correlation data stays null
            // when the field was unset.
            var request = new CallRequest
            {
                SessionId = grpcRequest.SessionId,
                ExecutingObject = DeserializeObjectReference(grpcRequest.ExecutingObject),
                MethodName = grpcRequest.MethodName,
                ExchangeId = (int)grpcRequest.ExchangeId,
                CorrelationData = DeserializeCorrelationData(grpcRequest.CorrelationData)
            };
            foreach (var grpcValue in grpcRequest.Parameters)
            {
                // Names come back from the value messages; a parameter sent with a null name
                // arrives with "".
                request.AddParameter(new CallParameter(grpcValue.Name, DeserializeGenericValue(grpcValue)));
            }
            return request;
        }

        /// <summary>
        /// A null return value leaves the field unset, and an unset message field reads back as
        /// null, so "no return value" survives the round trip.
        /// </summary>
        public Grpc.CallResponse SerializeCallResponse(CallResponse response) =>
            new Grpc.CallResponse
            {
                ReturnValue = response.ReturnValue == null ? null : SerializeGenericValue(response.ReturnValue),
                ErrorData = SerializeErrorData(response.ErrorData),
                ExchangeId = (uint)response.ExchangeId
            };

        public CallResponse DeserializeCallResponse(Grpc.CallResponse response) =>
            new CallResponse
            {
                ReturnValue = response.ReturnValue == null ? null : DeserializeGenericValue(response.ReturnValue),
                ErrorData = DeserializeErrorData(response.ErrorData),
                ExchangeId = (int)response.ExchangeId
            };

        /// <summary>
        /// EventMode is cast through int, so the library enum and the protobuf enum must keep the
        /// same numeric values.
        /// </summary>
        public Grpc.EventRegistrationRequest SerializeEventRegistrationRequest(EventRegistrationRequest request) =>
            new Grpc.EventRegistrationRequest
            {
                SessionId = request.SessionId ?? "",
                EventStreamId = (uint)request.EventStreamId,
                ExecutingObject = SerializeObjectReference(request.ExecutingObject),
                EventName = request.EventName ?? "",
                EventMode = (Grpc.EventMode)(int)request.EventMode,
                ExchangeId = (uint)request.ExchangeId
            };

        /// <summary>
        /// Unknown numeric values from the wire are kept as they are, because a cast to EventMode
        /// does not check them.
        /// </summary>
        public EventRegistrationRequest DeserializeEventRegistrationRequest(Grpc.EventRegistrationRequest request) =>
            new EventRegistrationRequest
            {
                SessionId = request.SessionId,
                EventStreamId = (int)request.EventStreamId,
                ExecutingObject = DeserializeObjectReference(request.ExecutingObject),
                EventName = request.EventName,
                EventMode = (EventMode)(int)request.EventMode,
                ExchangeId = (int)request.ExchangeId
            };

        /// <summary>
        /// The registration ID is cast to uint, so a negative ID crosses as a large unsigned number
        /// and is cast back on reading.
        /// </summary>
        public Grpc.EventRegistrationResponse SerializeEventRegistrationResponse(EventRegistrationResponse response) =>
            new Grpc.EventRegistrationResponse
            {
                EventRegistrationId = (uint)response.EventRegistrationId,
                ErrorData = SerializeErrorData(response.ErrorData),
                ExchangeId = (uint)response.ExchangeId
            };

        public EventRegistrationResponse DeserializeEventRegistrationResponse(Grpc.EventRegistrationResponse response) =>
            new EventRegistrationResponse
            {
                EventRegistrationId = (int)response.EventRegistrationId,
                ErrorData = DeserializeErrorData(response.ErrorData),
                ExchangeId = (int)response.ExchangeId
            };

        /// <summary>
        /// Unregistration carries only the registration and exchange IDs, with no session ID.
        /// </summary>
        public Grpc.EventUnregistrationRequest SerializeEventUnregistrationRequest(EventUnregistrationRequest request) =>
            new Grpc.EventUnregistrationRequest { EventRegistrationId = (uint)request.EventRegistrationId, ExchangeId = (uint)request.ExchangeId };

        public EventUnregistrationRequest DeserializeEventUnregistrationRequest(Grpc.EventUnregistrationRequest request) =>
            new EventUnregistrationRequest { EventRegistrationId = (int)request.EventRegistrationId, ExchangeId = (int)request.ExchangeId };

        public Grpc.EventUnregistrationResponse SerializeEventUnregistrationResponse(EventUnregistrationResponse response) =>
            new Grpc.EventUnregistrationResponse { ErrorData = SerializeErrorData(response.ErrorData), ExchangeId = (uint)response.ExchangeId };

        public EventUnregistrationResponse DeserializeEventUnregistrationResponse(Grpc.EventUnregistrationResponse response) =>
            new EventUnregistrationResponse { ErrorData = DeserializeErrorData(response.ErrorData), ExchangeId = (int)response.ExchangeId };

        /// <summary>
        /// Arguments travel as unnamed values in order; their position is all that ties them to the
        /// event's parameters.
        /// </summary>
        public Grpc.EventInvocationRequest SerializeEventInvocationRequest(EventInvocationRequest request)
        {
            var grpcRequest = new Grpc.EventInvocationRequest
            {
                EventRegistrationId = (uint)request.EventRegistrationId,
                EventInvocationId = (uint)request.EventInvocationId
            };
            foreach (var argument in request.Arguments)
            {
                grpcRequest.Arguments.Add(SerializeGenericValue(argument.Value));
            }
            return grpcRequest;
        }

        /// <summary>
        /// Each value is rebuilt recursively into an EventArgument, in the order received.
        /// </summary>
        public EventInvocationRequest DeserializeEventInvocationRequest(Grpc.EventInvocationRequest grpcRequest)
        {
            var request = new EventInvocationRequest
            {
                EventRegistrationId = (int)grpcRequest.EventRegistrationId,
                EventInvocationId = (int)grpcRequest.EventInvocationId
            };
            foreach (var grpcValue in grpcRequest.Arguments)
            {
                request.AddArgument(new EventArgument(DeserializeGenericValue(grpcValue)));
            }
            return request;
        }

        /// <summary>
        /// The invocation ID is echoed in the response; the registration ID is not sent back.
        /// </summary>
        public Grpc.EventInvocationResponse SerializeEventInvocationResponse(EventInvocationResponse response) =>
            new Grpc.EventInvocationResponse { EventInvocationId = (uint)response.EventInvocationId, ErrorData = SerializeErrorData(response.ErrorData) };

        public EventInvocationResponse DeserializeEventInvocationResponse(Grpc.EventInvocationResponse response) =>
            new EventInvocationResponse { EventInvocationId = (int)response.EventInvocationId, ErrorData = DeserializeErrorData(response.ErrorData) };

        /// <summary>
        /// A null ErrorData stays null and leaves the field unset; a present one with null texts
        /// sends empty strings.
        /// </summary>
        public Grpc.ErrorData SerializeErrorData(ErrorData errorData) =>
            errorData == null ? null : new Grpc.ErrorData { ExceptionType = errorData.ExceptionType ?? "", Message = errorData.Message ?? "" };

        /// <summary>
        /// An unset error field reads back as null, which keeps "no error" distinct from an error
        /// with empty texts.
        /// </summary>
        public ErrorData DeserializeErrorData(Grpc.ErrorData errorData) =>
            errorData == null ? null : new ErrorData { ExceptionType = errorData.ExceptionType, Message = errorData.Message };

        /// <summary>
        /// CallstackDepth goes out as uint and comes back as int by plain casts.
        /// </summary>
        public Grpc.CorrelationData SerializeCorrelationData(CorrelationData data) =>
            data == null ? null : new Grpc.CorrelationData
            {
                TraceId = data.TraceId ?? "",
                TransactionId = data.TransactionId ?? "",
                CallstackDepth = (uint)data.CallstackDepth,
                CallstackParentId = data.CallstackParentId ?? ""
            };

        public CorrelationData DeserializeCorrelationData(Grpc.CorrelationData data) =>
            data == null ? null : new CorrelationData
            {
                TraceId = data.TraceId,
                TransactionId = data.TransactionId,
                CallstackDepth = (int)data.CallstackDepth,
                CallstackParentId = data.CallstackParentId
            };

        /// <summary>
        /// Only the global fields are written, namely type, service ID, object ID and lifetime; any
        /// local object the reference holds stays on this side.
        /// </summary>
        public Grpc.ObjectReference SerializeObjectReference(ObjectReference reference) =>
            reference == null ? null : new Grpc.ObjectReference
            {
                ObjectType = reference.ObjectType ?? "",
                ServiceId = reference.ServiceId ?? "",
                ObjectId = (uint)reference.ObjectId,
                ObjectLifetime = (Grpc.ObjectLifetime)(int)reference.ObjectLifetime
            };

        /// <summary>
        /// The reference is rebuilt through the factory's global form, so a reference read from the
        /// wire has only its global identity.
        /// </summary>
        public ObjectReference DeserializeObjectReference(Grpc.ObjectReference reference) =>
            reference == null ? null : ObjectReferenceFactory.CreateGlobalReference(reference.ObjectType, reference.ServiceId,
                (int)reference.ObjectId, (ObjectLifetime)(int)reference.ObjectLifetime);

        /// <summary>
        /// The type header is written first, so even a null value carries its kind, name and
        /// enumeration underlying kind.
        /// </summary>
        public Grpc.GenericValue SerializeGenericValue(GenericValue value)
        {
            var type = value.Type;
            var grpcValue = new Grpc.GenericValue
            {
                Type = new Grpc.Type
                {
                    Kind = (Grpc.TypeKind)(int)type.Kind,
                    Name = type.Name ?? "",
                    EnumerationUnderlyingTypeKind = (Grpc.TypeKind)(int)type.EnumerationUnderlyingTypeKind
                },
                IsNull = value.IsNull
            };
            // A null value is sent as the header plus IsNull, with no payload field set.
            if (value.IsNull)
            {
                return grpcValue;
            }
            // An enumeration is sent through its underlying kind. For an Int32-backed enumeration,
            // the boxed enum value goes through Convert.ToInt32 into Int32Value, while the type
            // header still says Enumeration.
            var kind = type.Kind == TypeKind.Enumeration ? type.EnumerationUnderlyingTypeKind : type.Kind;
            switch (kind)
            {
                case TypeKind.Void: break;
                // Bool, float, double and string use plain unboxing casts, which throw
                // InvalidCastException unless the boxed value has exactly that type; a boxed int
                // under Double fails.
                case TypeKind.Bool: grpcValue.BoolValue = (bool)value.Value; break;
                case TypeKind.Float: grpcValue.FloatValue = (float)value.Value; break;
                case TypeKind.Double: grpcValue.DoubleValue = (double)value.Value; break;
                case TypeKind.String: grpcValue.StringValue = (string)value.Value; break;
                // Integer kinds go through Convert, which accepts any convertible value and throws
                // OverflowException when out of range: 300 under Int8 fails, while 100 as a long
                // passes.
                case TypeKind.Int8: grpcValue.Int8Value = Convert.ToSByte(value.Value); break;
                case TypeKind.Int16: grpcValue.Int16Value = Convert.ToInt16(value.Value); break;
                case TypeKind.Int32: grpcValue.Int32Value = Convert.ToInt32(value.Value); break;
                case TypeKind.Int64: grpcValue.Int64Value = Convert.ToInt64(value.Value); break;
                case TypeKind.Uint8: grpcValue.Uint8Value = Convert.ToByte(value.Value); break;
                case TypeKind.Uint16: grpcValue.Uint16Value = Convert.ToUInt16(value.Value); break;
                case TypeKind.Uint32: grpcValue.Uint32Value = Convert.ToUInt32(value.Value); break;
                case TypeKind.Uint64: grpcValue.Uint64Value = Convert.ToUInt64(value.Value); break;
                // Array means a byte array here; the bytes are copied into the ByteString.
                case TypeKind.Array: grpcValue.Uint8ArrayValue = ByteString.CopyFrom((byte[])value.Value); break;
                // The reference goes out in global form; a null reference leaves the field unset.
                case TypeKind.Reference: grpcValue.ReferenceValue = SerializeObjectReference((ObjectReference)value.Value); break;
                case TypeKind.KeyValuePair: grpcValue.KvpValue = SerializeKeyValuePair((GenericKeyValuePairMatter)value.Value); break;
                // List elements are serialized recursively into NestedValues in their order.
                case TypeKind.List:
                    foreach (var element in ((GenericListMatter)value.Value).Elements)
                    {
                        grpcValue.NestedValues.Add(SerializeGenericValue(element));
                    }
                    break;
                case TypeKind.Dictionary:
                    foreach (var element in ((GenericDictionaryMatter)value.Value).Elements)
                    {
                        // Each dictionary entry is wrapped in a value whose type has only the
                        // KeyValuePair kind, with no name, and whose payload is the pair.
                        grpcValue.NestedValues.Add(new Grpc.GenericValue { Type = new Grpc.Type { Kind = Grpc.TypeKind.KeyValuePair }, KvpValue = SerializeKeyValuePair(element) });
                    }
                    break;
                case TypeKind.Structure:
                    foreach (var member in ((GenericStructureMatter)value.Value).Members)
                    {
                        // A member's value carries its Id and Name on itself, which is how the
                        // reader rebuilds the member.
                        var grpcMember = SerializeGenericValue(member.Value);
                        grpcMember.Id = (uint)member.Id;
                        grpcMember.Name = member.Name ?? "";
                        grpcValue.NestedValues.Add(grpcMember);
                    }
                    break;
                default:
                    // Any kind without a case, including an enumeration whose underlying kind has
                    // none, is rejected with ArgumentException.
                    throw new ArgumentException($"Cannot serialize generic value of '{type.Kind}' type.", nameof(value));
            }
            return grpcValue;
        }

        public GenericValue DeserializeGenericValue(Grpc.GenericValue grpcValue)
        {
            // A message without a type reads as a default Type, whose zero-valued kinds then
            // choose the branch.
            var grpcType = grpcValue.Type ?? new Grpc.Type();
            var type = new Type((TypeKind)(int)grpcType.Kind, grpcType.Name, (TypeKind)(int)grpcType.EnumerationUnderlyingTypeKind);
            if (grpcValue.IsNull)
            {
                // A null value is rebuilt from its type alone, without a payload.
                return new GenericValue(type);
            }
            // This is the same choice as in SerializeGenericValue, so an enumeration's payload is
            // read from the field of its underlying kind.
            var kind = type.Kind == TypeKind.Enumeration ? type.EnumerationUnderlyingTypeKind : type.Kind;
            object value;
            switch (kind)
            {
                // Void carries nothing and comes back as a null payload under its non-null type.
                case TypeKind.Void: value = null; break;
                case TypeKind.Bool: value = grpcValue.BoolValue; break;
                case TypeKind.Float: value = grpcValue.FloatValue; break;
                case TypeKind.Double: value = grpcValue.DoubleValue; break;
                case TypeKind.String: value = grpcValue.StringValue; break;
                // Int8, Int16, Uint8 and Uint16 come back narrowed by casts from the wider fields
                // they are stored in, giving sbyte, short, byte and ushort again.
                case TypeKind.Int8: value = (sbyte)grpcValue.Int8Value; break;
                case TypeKind.Int16: value = (short)grpcValue.Int16Value; break;
                case TypeKind.Int32: value = grpcValue.Int32Value; break;
                case TypeKind.Int64: value = grpcValue.Int64Value; break;
                case TypeKind.Uint8: value = (byte)grpcValue.Uint8Value; break;
                case TypeKind.Uint16: value = (ushort)grpcValue.Uint16Value; break;
                case TypeKind.Uint32: value = grpcValue.Uint32Value; break;
                case TypeKind.Uint64: value = grpcValue.Uint64Value; break;
                // The bytes are copied out, so the result does not share storage with the message.
                case TypeKind.Array: value = grpcValue.Uint8ArrayValue.ToByteArray(); break;
                // A reference comes back as a global reference only, as DeserializeObjectReference
                // builds it.
                case TypeKind.Reference: value = DeserializeObjectReference(grpcValue.ReferenceValue); break;
                case TypeKind.KeyValuePair: value = DeserializeKeyValuePair(grpcValue.KvpValue); break;
                case TypeKind.List:
                    var list = new GenericListMatter();
                    foreach (var element in grpcValue.NestedValues)
                    {
                        list.AddElement(DeserializeGenericValue(element));
                    }
                    value = list;
                    break;
                case TypeKind.Dictionary:
                    var dictionary = new GenericDictionaryMatter();
                    foreach (var element in grpcValue.NestedValues)
                    {
                        // Only each nested value's pair is read; the wrapper's type written by the
                        // serializer is not checked.
                        dictionary.AddElement(DeserializeKeyValuePair(element.KvpValue));
                    }
                    value = dictionary;
                    break;
                case TypeKind.Structure:
                    var structure = new GenericStructureMatter();
                    foreach (var member in grpcValue.NestedValues)
                    {
                        // Member IDs are cast back from uint; names come back as "" if they were
                        // sent null.
                        structure.AddMember(new GenericStructureMember((int)member.Id, member.Name, DeserializeGenericValue(member)));
                    }
                    value = structure;
                    break;
                default:
                    // A kind value without a case here, including one the cast produced from an
                    // out-of-range wire number, raises ArgumentException.
                    throw new ArgumentException($"Cannot deserialize generic value of '{type.Kind}' type.", nameof(grpcValue));
            }
            return new GenericValue(type, value);
        }

        /// <summary>
        /// Key and value are each full generic values, so pairs nest to any depth through the
        /// recursion.
        /// </summary>
        private Grpc.GenericKeyValuePair SerializeKeyValuePair(GenericKeyValuePairMatter pair) =>
            new Grpc.GenericKeyValuePair { Key = SerializeGenericValue(pair.Key), Value = SerializeGenericValue(pair.Value) };

        private GenericKeyValuePairMatter DeserializeKeyValuePair(Grpc.GenericKeyValuePair pair) =>
            new GenericKeyValuePairMatter { Key = DeserializeGenericValue(pair.Key), Value = DeserializeGenericValue(pair.Value) };
    }
}
