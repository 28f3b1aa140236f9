/*
 * Immutable result of removing a local object: the global reference it mapped to and how many uses
 * were removed.
 */
namespace Raldano.Rpc
{
    public class ObjectRemovalResult
    {
        public ObjectRemovalResult(ObjectReference globalReference, int removedUseCount)
        {
            GlobalReference = globalReference;
            RemovedUseCount = removedUseCount;
        }


        public ObjectReference GlobalReference { get; }
        public int RemovedUseCount { get; }
    }
}
