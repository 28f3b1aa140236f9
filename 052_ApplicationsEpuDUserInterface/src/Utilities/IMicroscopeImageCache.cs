namespace Applications.EpuD.UserInterface.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using Rendario.SharedObjects;

    /// <summary>
    ///     The images of one output folder, by projector mode, read when first asked for.
    /// </summary>
    public interface IMicroscopeImageCache : INotifyPropertyChanged, IDisposable
    {
        IEnumerable<string> CachedDiffractionImageFileNames { get; }

        void SetImageFolder(string path);

        void ClearCache();

        Task<MicroscopeImage> GetImage(int index, ProjectorMode projectorMode);

        int NumberOfImages(ProjectorMode projectorMode);

        bool CheckAvailability(ProjectorMode projectorMode);
    }
}
