/*
 * Wraps a platform hint object and turns its module ID, hint ID and parameter into display text
 * through the language server's StringFormatter. Reading Message fetches and formats the hint,
 * logs any formatting failure, and raises hintChanged with whatever text it got.
 */
using System;
using Rendario.Applications.SAL;
using global::Common;

namespace Rendario.Applications.SAL.Infrastructure
{
	public class Hint: ObjectModelObject, IHint
	{
		public Hint(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}

		public string Message
		{
			// Every read calls the COM object and raises hintChanged, even when the text has not
			// changed.
			get 
			{
                FEILANGSERVERLib.StringFormatterClass formatter = new FEILANGSERVERLib.StringFormatterClass();
                string moduleID;
                int hintID;
                object param;
                string messageText = null;

                ((global::Common.IHint)OMObject).GetHint(out moduleID, out hintID, out param);
                try
                {
                    messageText = formatter.FormatString(moduleID, hintID, param);
                }
                catch (System.Exception e)
                {
                    // For example "The language server is busy. Please try again later." or
                    // "StringFormatter.FormatString: The object was closed."                 
                    string shortModuleID = moduleID;
                    // Only reports whether moduleID and param are present, not their values, so
                    // the log line stays short.
                    string shortParam = "is null";
                    if (string.IsNullOrEmpty(moduleID))
                    {
                        shortModuleID = "null or empty";
                    }
                    if (param != null)
                    {
                        shortParam = "is not null";
                    }
                    SalLogger.LogError($"Hint.Message threw an exception. moduleID={shortModuleID}, hintID={hintID}, "
                        + $"param={shortParam}. Exception: {e.ToString()}");
                }
                // Raised before the null check below, so subscribers can receive null while the
                // getter itself returns "".
                OnHintChanged(messageText);
                if(messageText == null){
                    return "";
                }
				return messageText;
			}
		}

		event EventHandler<Rendario.EventArgs<string>> hintChanged;


        /// <summary>
        /// Unlike Message, this has no try block, so formatter exceptions reach whoever raised the
        /// hint change.
        /// </summary>
        private void Hint_HintChanged(string moduleID, int hintID, object param)
		{
            FEILANGSERVERLib.StringFormatterClass formatter = new FEILANGSERVERLib.StringFormatterClass();
            string messageText = formatter.FormatString(moduleID, hintID, param);
			OnHintChanged(messageText);
		}

		private void OnHintChanged(string message)
		{
			// The null check skips the raise when there are no subscribers, which avoids a
			// NullReferenceException.
			if (hintChanged != null)
			{
				hintChanged(this, new Rendario.EventArgs<string>(message));
			}
		}
	}
}
