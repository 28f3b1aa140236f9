/*
 * Holds one task in the Activity property and disposes it together with the owner, through an
 * injectable dispose helper that defaults to a new DisposeHelper. Dispose runs the disposing path
 * once and suppresses finalization.
 */
using System;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    public class CompositeActivityData : ICompositeActivityData
    {
        public CompositeActivityData(IDisposeHelper disposeHelper = null)
        {
            DisposeHelper = disposeHelper ?? new DisposeHelper();
        }

        public ITask Activity { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IDisposeHelper DisposeHelper { get; }

        private bool disposed;

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the helper sees the task only once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                DisposeHelper.DisposeIfPossible(Activity);
            }

            disposed = true;
        }
    }
}
