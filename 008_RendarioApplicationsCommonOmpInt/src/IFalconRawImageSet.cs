/*
 * An IRawImageSet whose images are reached by number. IsImageAvailable checks one, GetImage
 * fetches one, and ImageAvailable carries an int. Completed and IsComplete cover the whole set,
 * files are added by name, and DeleteImages removes the images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFalconRawImageSet : IRawImageSet
    {
        event EventHandler Completed;
        event EventHandler<EventArgs<int>> ImageAvailable;
        void DeleteImages();
        RawImage GetImage(int imageNr);
        bool HasFailures { get; set; }
        bool IsComplete { get; }
        bool IsImageAvailable(int imageNr);
        int NumberOfImages { get; }
        string StorageLocation { get; }
        void AddRawFile(string fileName);
    }
}
