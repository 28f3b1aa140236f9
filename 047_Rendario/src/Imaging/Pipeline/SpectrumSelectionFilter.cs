/*
 * Wraps a filter that exposes an input sink and an output source, each read through the @get call
 * of its holder field. Disposal first calls ReleaseResources. It then disposes the source holder,
 * the sink holder and the filter holder, in that order. The nested finally blocks make each later
 * disposal run even if an earlier one throws.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.Pipeline
{
    public class SpectrumSelectionFilter : IDisposable
    {
        public PipelineSink Input
        {
            get { return m_pipelineSink.@get(); }
        }

        public PipelineSource Output
        {
            get { return m_pipelineSource.@get(); }
        }

        private readonly Rendario.clr.zh m_pIGitFilter;

        private readonly msclr.bs m_pipelineSource;

        private readonly msclr.br m_pipelineSink;

        public void ReleaseResources()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, no field is disposed.
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)this.m_pipelineSource).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.m_pipelineSink).Dispose();
                        }
                        finally
                        {
                            ((IDisposable)this.m_pIGitFilter).Dispose();
                        }
                    }
                }
            }
        }

        // Destroys the wrapped instance
        public void Dispose()
        {
            this.Dispose(true);
            // After full disposal, this stops the object from being queued for finalization.
            GC.SuppressFinalize(this);
        }
    }
}
