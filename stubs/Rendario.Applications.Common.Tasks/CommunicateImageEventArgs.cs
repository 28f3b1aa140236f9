// Stand-in for CommunicateImageEventArgs of the outside Rendario.Applications.Common.Tasks library: an image that a task hands on, with its description.
using System;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public class CommunicateImageEventArgs : EventArgs
    {
        public CommunicateImageEventArgs(MicroscopeImage image, string description)
        {
            Image = image;
            Description = description;
        }

        public MicroscopeImage Image { get; }

        public string Description { get; set; }
    }
}
