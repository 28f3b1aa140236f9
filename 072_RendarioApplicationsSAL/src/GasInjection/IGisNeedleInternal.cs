/*
 * Internal contract for inserting or retracting a needle and reading its state; the insert and
 * retract methods return a bool.
 */
using Rendario.Common.Metadata;
using System;

namespace Rendario.Applications.SAL.GasInjection
{
    internal interface IGisNeedleInternal
    {
        bool DoInsert();
        bool DoInsertToPosition(String position);
        bool DoRetract();
        NeedleState State { get; }
    }
}
