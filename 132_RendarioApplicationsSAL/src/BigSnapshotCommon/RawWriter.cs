using System;
using LibCompositeImage;
using LibImageRaw;
using System.IO;
using System.Diagnostics;
using RawImageLib;
using System.Threading;

namespace BigSnapshotCommon
{
    /// <summary>
    /// Implementation of the Raw Image Receiver for a Raw Image File
    /// </summary>
    internal class RawWriter
    {
        private string _FileName = "";
        
        private BinaryWriter _BinaryWriter;
        internal bool _AutoCloseFile = false;
        /// <summary>
        /// Read in every write path for the error code, so it must be set before WriteData or
        /// RemoteWriteData runs.
        /// </summary>
        internal BigSnapshot SnapshotObject = null;// needed for error handling
        private object _writeLock = new object(); 
        /// <summary>
        /// Points into the buffer given by the caller, which must stay valid until the background
        /// write finishes.
        /// </summary>
        unsafe private byte* _WriterImagePointer = null;
        private int _writeLength;

        private IAsyncResult _result = null;
        /// <summary>
        /// Non-null while a background write may still be running; cleared when the write has been
        /// waited for or auto-closed.
        /// </summary>
        private System.Threading.WaitHandle _waitHandle = null;

        /// <summary>
        /// delegate for binary writing on another thread
        /// </summary>
        private delegate void RemoteWriteDataDelegate();
	
	    /// <summary>
        /// delegate for binary writing by synchronous call
        /// </summary>
        unsafe private delegate void WriteDataDelegate(byte* imageData, int length);

        /// <summary>
        /// file open implementation, trying to create the full path if not yet existing
        /// </summary>
        internal void OpenFile(string FileName)
        {
            // CreateDirectory builds every missing level of the path, so a deep target folder
            // needs no separate setup.
            string directory = System.IO.Path.GetDirectoryName(FileName);
            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }
            _FileName = FileName;
            try
            {
                // OpenOrCreate does not truncate, so an existing larger file keeps its trailing
                // bytes beyond what is written now.
                _BinaryWriter = new BinaryWriter(File.Open(_FileName, FileMode.OpenOrCreate));
                Trace.WriteLine("SNAPSHOT:OpenFile:" + FileName);
            }
            catch (Exception e)
            {
                // must not do nothing as otherwise we will have bad scan results
                throw new ApplicationException("Snapshot file cannot be created: " + _FileName, e);
            }
        }

        
        /// <summary>
        /// File closing implementation
        /// </summary>
        internal void CloseFile()
        {
            // Waits for any background write first, so the writer is never closed while the other
            // thread still uses it.
            WaitForWriting();
            Trace.WriteLine("SNAPSHOT:CloseFile");
            _BinaryWriter.Close();
        }

        /// <summary>
        /// Data writing encapsulation
        /// Execution is synchronous
        /// </summary>
        unsafe private void SyncWriteData(byte* imageData, int length)
        {
            // following loop is necessary for the virtual file
            for (int nIndex = 0; nIndex < length; nIndex++)
            {
                // Writes one byte per call.
                _BinaryWriter.Write(imageData[nIndex]);
            }
        }
   
        /// <summary>
        /// Data writing encapsulation to be executed on another thread
        /// </summary>
        unsafe private void RemoteWriteData()
        {
            // there is an error on this level
            if(SnapshotObject._errorCode != SnapshotErrorCodes.NoError)
            {
                // Skips writing once an error is recorded, but the auto-close step below still
                // runs so the file and PIA are released.
                Trace.WriteLine("Entry RemoteWriteData has already error - returns without writing");
            }
            else
            {
                Trace.WriteLine("SNAPSHOT:RemoteWriteData start");

                try
                {
                    // following loop is necessary for the virtual file
                    for (int nIndex = 0; nIndex < _writeLength; nIndex++)
                    {
                        _BinaryWriter.Write(_WriterImagePointer[nIndex]);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("RemoteWriteData: write error " + e.Message);
                    SnapshotObject._errorCode = SnapshotErrorCodes.DiskWriteError;
                }
            }

            // there is an error on this level
            if (SnapshotObject._errorCode != SnapshotErrorCodes.NoError)
            {
                Trace.WriteLine("Exit RemoteWriteData has already error");
            }

            // In auto-close mode this thread owns the end of the snapshot: it closes the file and
            // releases PIA control itself.
            if (_AutoCloseFile)
            {
                Trace.WriteLine("SNAPSHOT:AutoClose");
                try
                {
                    _BinaryWriter.Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine("RemoteWriteData: close error " + e.Message);
                    SnapshotObject._errorCode = SnapshotErrorCodes.DiskWriteError;
                }
                // Clearing the handle makes a later WaitForWriting return at once instead of
                // waiting on a finished write.
                _waitHandle = null;
                if (SnapshotObject != null)
                {
                    SnapshotObject.AsyncReleasePiaControl();
                }
            }
            Trace.WriteLine("SNAPSHOT:RemoteWriteData end");

        }
        
        public unsafe RawWriter()
        {
        }


        unsafe internal void WriteData(byte* imageData, byte* dstData, int length)
        {
            // Only one background write runs at a time; the previous one must end before the
            // shared copy buffer is overwritten.
            WaitForWriting();
            // there is an error on upper level
            // we prevent following writing only
            if(SnapshotObject._errorCode != SnapshotErrorCodes.NoError)
            {
                Trace.WriteLine("Entry WriteData has already error - returns without writing");
                return;
            }
            
            // if error occured on the lower layer 
            // writing is not slowed down pinning
            lock (_writeLock)
            {
                Trace.WriteLine("_RawWriter.WriteData locked");
                // dstData must hold at least length bytes and stay valid until the background
                // write ends.
                _WriterImagePointer = dstData;
                _writeLength = length;
                // Copies in 4-byte blocks, then the rest byte by byte; for length 10 that is 2
                // blocks and 2 single bytes.
                int longLength = length / 4;

                byte* imagePointer = imageData;
                byte* writerPointer = _WriterImagePointer;
                for (int i = 0; i < longLength; i++)
                {
                    *((int*)writerPointer) = *((int*)imagePointer);
                    writerPointer += 4;
                    imagePointer += 4;
                }

                int remainingLength = length % 4;
                for (int i = 0; i < remainingLength; i++)
                {
                    *(writerPointer) = *(imagePointer);
                    writerPointer++;
                    imagePointer++;
                }

                RemoteWriteDataDelegate remoteWriteDataDelegate = new RemoteWriteDataDelegate(this.RemoteWriteData);

                // The source buffer may be reused once this returns, because the thread writes
                // only from the copy in dstData.
                _result = remoteWriteDataDelegate.BeginInvoke(null, null);
                _waitHandle = _result.AsyncWaitHandle;
            }
            Trace.WriteLine("_RawWriter.WriteData unlocked");
        }

        unsafe internal void WaitForWriting()
        {
            // in some cases SnapshotObject is null, 
            // i,e. if called by the destructor of BigSnapshot
            if (SnapshotObject != null)
            {

                if (SnapshotObject._errorCode != SnapshotErrorCodes.NoError)
                {
                    Trace.WriteLine("WaitForWriting: it has already file writing error");
                }

                if (_waitHandle != null)
                {
                    // TIMEOUT: 10000000 ms, better to wait long than not freeing the PIA
                    bool IsTimeout = !_waitHandle.WaitOne(10000000, false);
                    // On timeout the write is marked as a disk error and PIA control is released
                    // even though the thread may still be running.
                    if (IsTimeout)
                    {
                        Trace.WriteLine("WaitForWriting: TIMEOUT error");
                        if (SnapshotObject != null)
                        {
                            SnapshotObject._errorCode = SnapshotErrorCodes.DiskWriteError;
                            SnapshotObject.AsyncReleasePiaControl();
                        }
                    }
                    _waitHandle = null;
                }
                // release memory only if there is no error
                if (SnapshotObject._errorCode == SnapshotErrorCodes.NoError)
                {
                    _WriterImagePointer = null;
                    _writeLength = 0;
                }
            }

        }
    }
}
