/*
 * Task contract with an image writer and a follow-up task settable as PostSaveTask. It also has a
 * read-only dictionary of saved images keyed by string.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    public interface ISaveImageTask : ITask
    {
        IDictionary<string, MicroscopeImage> SavedImages { get; }
        IMicroscopeImageWriter ImageWriter { get; set; }

        ITask PostSaveTask { get; set; }
    }
}
