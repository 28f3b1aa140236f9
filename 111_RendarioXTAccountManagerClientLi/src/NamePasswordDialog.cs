/*
 * Builds a fixed-size password dialog with a masked text box and a "Keep me signed in" box.
 * Whenever the form closes, its FormClosing handler copies both entries into the two internal
 * fields, so callers read them after ShowDialog returns.
 */
using System.Windows.Forms;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Asks for the Service Mode password and whether to stay signed in; the entries are read
    /// after OK.
    /// </summary>
    internal class NamePasswordDialog : Form
    {
        /// <summary>
        /// Starts empty, so reading it before the dialog has closed gives "" rather than null.
        /// </summary>
        internal string inputPassword = "";
        internal bool keepSignedIn;

        private readonly TextBox passwordBox = new TextBox { UseSystemPasswordChar = true, Left = 12, Top = 32, Width = 260 };
        private readonly CheckBox keepSignedInBox = new CheckBox { Text = "Keep me signed in", Left = 12, Top = 62, Width = 260 };

        public NamePasswordDialog()
        {
            Text = "Switching to Service Mode";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(284, 130);
            // Setting DialogResult on the buttons makes a click close the dialog with that result,
            // without a click handler.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 116, Top = 95 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 197, Top = 95 };
            Controls.AddRange(new Control[] { new Label { Text = "Service password:", Left = 12, Top = 12, Width = 260 }, passwordBox, keepSignedInBox, ok, cancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            // Runs on every close, including Cancel and the close box, so the fields hold whatever
            // was entered; the DialogResult tells whether to use them.
            FormClosing += (s, e) =>
            {
                inputPassword = passwordBox.Text;
                keepSignedIn = keepSignedInBox.Checked;
            };
        }
    }
}
