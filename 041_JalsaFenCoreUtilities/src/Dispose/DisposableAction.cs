/*
 * Ties an undo action to an object's lifetime: the optional do action runs at once in the
 * constructor, and the undo action runs when the object is disposed with disposing set. The
 * overloads differ only in whether a dispose stack goes to the base constructor and whether a do
 * action is given. The IsDisposed guard keeps the undo from running a second time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    public sealed class DisposableAction : DisposableObjectBase
    {
        private Action UndoAction { get; }

        public DisposableAction
            (IDisposeStack disposeStack, Action doAction, Action undoAction) : base(disposeStack)
        {
            // The undo action is stored before doAction runs. If doAction throws, construction
            // fails and no instance exists to undo.
            UndoAction = undoAction;
            doAction();
        }

        public DisposableAction(IDisposeStack disposeStack, Action undoAction) : base(disposeStack)
        {
            UndoAction = undoAction;
        }

        [SuppressMessage("Roslynator", "RCS1163:Unused parameter.", Justification = "PublicAPI")]
        // ReSharper disable once UnusedMember.Global -> PublicAPI
        public DisposableAction(Action doAction, Action undoAction)
        {
            UndoAction = undoAction;
            doAction();
        }

        [SuppressMessage("Roslynator", "RCS1163:Unused parameter.", Justification = "PublicAPI")]
        // ReSharper disable once UnusedMember.Global -> PublicAPI
        public DisposableAction(Action undoAction)
        {
            UndoAction = undoAction;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                UndoAction();
            }

            base.Dispose(disposing);
        }
    }
}
