/*
 * Applies one action, with a caller-supplied context, to every object reference found in a generic
 * value. ProcessReferences walks lists, structure members and dictionary entries depth first and
 * invokes the action for each Reference value in the order it is met. Null values are skipped at
 * every level, and other kinds, such as scalars, arrays and enumerations, are ignored.
 */
using System;

namespace Raldano.Rpc
{
    internal class ObjectReferenceProcessor<TContext>
    {
        private readonly Action<ObjectReference, TContext> referenceProcessingAction;

        public ObjectReferenceProcessor(Action<ObjectReference, TContext> action)
        {
            referenceProcessingAction = action;
        }

        public void ProcessReference(ObjectReference reference, TContext context)
        {
            referenceProcessingAction(reference, context);
        }

        public void ProcessReferences(GenericValue genericValue, TContext context)
        {
            if (genericValue.IsNull)
            {
                return;
            }

            if (genericValue.Type.Kind == TypeKind.Reference)
            {
                ObjectReference refernece = (ObjectReference)genericValue.Value;
                referenceProcessingAction(refernece, context);
            }
            else if (genericValue.Type.Kind == TypeKind.List)
            {
                foreach (var element in ((GenericListMatter)genericValue.Matter).Elements)
                {
                    ProcessReferences(element, context);
                }
            }
            else if (genericValue.Type.Kind == TypeKind.Structure)
            {
                foreach (var member in ((GenericStructureMatter)genericValue.Matter).Members)
                {
                    ProcessReferences(member.Value, context);
                }
            }
            else if (genericValue.Type.Kind == TypeKind.Dictionary)
            {
                // Each dictionary key is processed before its value, so references come in
                // key-then-value order for each entry.
                foreach (var element in ((GenericDictionaryMatter)genericValue.Matter).Elements)
                {
                    ProcessReferences(element.Key, context);
                    ProcessReferences(element.Value, context);
                }
            }
        }
    }
}
