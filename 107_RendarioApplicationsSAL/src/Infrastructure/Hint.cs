/*
 * Stores a hint message and raises HintChanged with the new text on every SetHint call, even when
 * the text is unchanged.
 */
using System;


namespace Rendario.Applications.SAL.Infrastructure
{
    public class Hint : IHint
    {
        private string hint = string.Empty;

        public Hint()
        {
        }

        public Hint(string hint)
        {
            this.hint = hint;
        }

        /// <summary>
        /// Ignores both arguments and starts with an empty message.
        /// </summary>
        public Hint(ISessionInformation sessionInfo, string objectName)
        {
        }

        public string Message
        {
            get { return hint; }
        }

        public event EventHandler<EventArgs<string>> HintChanged;

        public void SetHint(string hint)
        {
            this.hint = hint;
            var handler = HintChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(hint));
            }
        }
    }
}
