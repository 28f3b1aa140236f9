// Stand-in for FeedbackSourceEventArgs of the outside Rendario.Applications.Common.Tasks library: the text and caption of a posted error or notification.
using System;

namespace Rendario.Applications.Common.Tasks
{
    public class FeedbackSourceEventArgs : EventArgs
    {
        public FeedbackSourceEventArgs(string message, string caption)
        {
            Message = message;
            Caption = caption;
        }

        public string Message { get; }

        public string Caption { get; }
    }
}
