/*
 * Handle for one operation begun on an OperationGuard; disposing it, as in a using block, ends
 * that operation.
 */
using System;


namespace Raldano.Rpc
{
    internal class OperationPermit : IDisposable
    {
        private readonly OperationGuard parentGuard;


        public OperationPermit(OperationGuard parentGuard)
        {
            this.parentGuard = parentGuard;
        }


        public void Dispose()
        {
            parentGuard.EndOperation(this);
        }
    }
}
