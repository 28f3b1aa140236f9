using System;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Represents one hint shown to the user.
    /// </summary>
    public class Hint : ObjectModelObject, IHint
    {
        /// <summary>
        /// Initializes instance of Hint class.
        /// </summary>
        /// <param name="sessionInfo">SAL session information.</param>
        /// <param name="objectName">ObjectModel object name.</param>
        public Hint(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Hint message.
        /// </summary>
        public string Message 
        {
            // Reading Message also raises hintChanged, so every read notifies subscribers.
            get
            {
                StringFormatterClass formatter = new StringFormatterClass();
                
                string moduleId;
                int hintId;
                object param;
                string formattedString = null;
                ((Rendario.XT.Common.gen.IHint)OMObject).GetHint(out moduleId, out hintId, out param);
                
                // If formatting fails, the error is only logged, and formattedString stays null.
                try
                {
                    formattedString = formatter.FormatString(moduleId, hintId, param);
                }
                catch(Exception ex)
                {
                    string errModuleId = moduleId;
                    // Only whether param is null is logged, not its value.
                    string errParam = "is null";
                    
                    if (string.IsNullOrEmpty(moduleId))
                    {
                        errModuleId = "null or empty";
                    }
                    
                    if (param != null)
                    {
                        errParam = "is not null";
                    }
                    SalLogger.LogError(string.Format("Hint.Message threw an exception. moduleID={0}, hintID={1}, param={2}. Exception: {3}", errModuleId, hintId, errParam, ex.ToString()));
                }
                
                // Subscribers get null when formatting failed, while callers of Message get an
                // empty string.
                OnHintChanged(formattedString);

                // An empty string stands in for null, so callers of Message never get null.
                if (formattedString == null)
                    return "";

                return formattedString;
            }
        }
        
        /// <summary>
        /// Event occurs when hint message changes.
        /// </summary>
        private event EventHandler<Rendario.EventArgs<string>> hintChanged;
        
        void Hint_HintChanged(string moduleID, int hintID, object param)
        {

            StringFormatterClass formatter = new StringFormatterClass();
            // Unlike Message, a formatting error here is not caught and propagates to whoever
            // raised the event.
            string formatString = formatter.FormatString(moduleID, hintID, param);
            OnHintChanged(formatString);
        }

        private void OnHintChanged(string message)
        {
            // Unlike the other handlers, the event is not copied to a local first, so a subscriber
            // leaving between the check and the call can cause a NullReferenceException.
            if (hintChanged != null)
            {
                hintChanged(this, new Rendario.EventArgs<string>(message));
            }
        }
        /// <summary>
        /// The kinds of hint that a device gives when an action is not allowed.
        /// </summary>
        public enum HintType
        {
            Insert,
            Retract
        }

        /// <summary>
        /// A hint of a device that names no object model hint object: it is not available, so its
        /// users fall back to their own text.
        /// </summary>
        public Hint(HintType insertHint, HintType retractHint)
            : base((object)null, string.Empty)
        {
        }
    }
}
