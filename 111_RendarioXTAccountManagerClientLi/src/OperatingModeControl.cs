using Rendario.AccountManagerService.Interface;
using System.Windows.Forms;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Control for operating mode.
    /// </summary>
    public class OperatingModeControl
    {
        /// <summary>
        /// Gets the current mode.
        /// </summary>
        public static OperatingMode Mode { get{ return (OperatingMode)OperatingModeControlWithEvents.ConnectionToService.Mode; } }

        /// <summary>
        /// Switches to another mode.
        /// </summary>
        /// <param name="newMode">New operating mode.</param>
        public static void SwitchOperatingModeTo(OperatingMode newMode)
        {
            if (newMode == OperatingMode.Service)
                OperatingModeControl.SwitchToServiceMode();
            else
                OperatingModeControl.SwitchToProductiveMode();
        }

        /// <summary>
        /// Switches to Service Mode using a given password and keep signed in for as long as computer is running.
        /// </summary>
        /// <param name="password">Password for activating Service mode.</param>
        /// <param name="keepMeSignedIn">Wether you should be signed in for as long as computer is running.</param>
        /// <returns>True, if switching worked and false, if switching does not work (wrong password or Sevice Mode forbidden).</returns>
        public static bool SwitchToServiceModeWithPassword(string password, bool keepMeSignedIn)
        {
            bool success = false;
            var control = OperatingModeControlWithEvents.ConnectionToService;
            SwitchOperatingModeReturnValues result = default(SwitchOperatingModeReturnValues);
            control.SwitchToServiceModeWithPassword(out result, password, keepMeSignedIn);
            if (result == SwitchOperatingModeReturnValues.Success)
                success = true;
            return success;
        }

        /// <summary>
        /// Switches to Service Mode.
        /// </summary>
        internal static void SwitchToServiceMode()
        {
            var control = OperatingModeControlWithEvents.ConnectionToService;
            SwitchOperatingModeReturnValues result = default(SwitchOperatingModeReturnValues);
            control.SwitchToServiceMode(out result);
            // Only the AskForPassword result leads to the dialog; any other non-Ok result ends
            // here with no message to the user.
            if (result == SwitchOperatingModeReturnValues.NeedServiceModeProtectionPassword)
            {
                AskUserForPasswordAndTryToSwitchServiceModeWithThatPassword(control);
            }
        }

        /// <summary>
        /// Asks User for password in a form and tries to switch into Service Mode.
        /// </summary>
        /// <param name="control">Current control object for switching modes.</param>
        internal static void AskUserForPasswordAndTryToSwitchServiceModeWithThatPassword(IOperatingModeControl control)
        {
            // The counter runs down from 5 to 1, so the user gets at most five tries; the value
            // passed on is the number of tries left, counting the current one.
            for (int enterPasswordTries = 5; enterPasswordTries > 0; enterPasswordTries--)
            {
                NamePasswordDialog namePasswordDialog = new NamePasswordDialog();
                // Cancelling or closing the dialog ends the loop at once, with no further attempt
                // and no message.
                if (namePasswordDialog.ShowDialog() == DialogResult.OK)
                {
                    // A wrong password returns false and the loop asks again; a success ends the
                    // loop.
                    if (SwitchToServiceModeWithGivenPasswordAndShowMessage(namePasswordDialog.inputPassword, namePasswordDialog.keepSignedIn, enterPasswordTries, control))
                        break;
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Tries to switch to Service Mode with given password. Shows messages if something goes wrong.
        /// </summary>
        /// <param name="password">Password for switching into Service Mode.</param>
        /// <param name="keepSignedIn">Keep logged in for as long as computer is running.</param>
        /// <param name="enterPasswordTries">How often the user was already asked for his password and has maybe given a wrong password.</param>
        /// <param name="control">Operating mode control.</param>
        /// <returns>True, if switching worked and false, if something went wrong.</returns>
        internal static bool SwitchToServiceModeWithGivenPasswordAndShowMessage(string password, bool keepSignedIn, int enterPasswordTries, IOperatingModeControl control)
        {
            bool success = false;
            SwitchOperatingModeReturnValues result = default(SwitchOperatingModeReturnValues);
            control.SwitchToServiceModeWithPassword(out result, password, keepSignedIn);
            // Results other than Ok and PasswordIncorrect return false without any message, and
            // the caller then shows the dialog again.
            if (result == SwitchOperatingModeReturnValues.Success)
                success = true;
            else if (result == SwitchOperatingModeReturnValues.WrongServiceModeProtectionPassword)
            {
                // A value of 1 means this was the last try, so the final message says that
                // switching is cancelled.
                if (enterPasswordTries > 1)
                    MessageBox.Show("The Service password is incorrect.", "Switching to Service Mode");
                else
                    MessageBox.Show("The Service password is still incorrect - canceling switching to Service Mode.", "Switching to Service Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

        /// <summary>
        /// Switches to Productive Mode.
        /// </summary>
        internal static void SwitchToProductiveMode()
        {
            var control = OperatingModeControlWithEvents.ConnectionToService;
            SwitchOperatingModeReturnValues result = default(SwitchOperatingModeReturnValues);
            string[] usedServiceTools = null;
            control.SwitchToProductiveMode(out result, out usedServiceTools);
            // Any result other than Ok or ServiceToolsRunning is ignored without notice.
            if (result == SwitchOperatingModeReturnValues.Success)
                return;
            else if(result == SwitchOperatingModeReturnValues.NeedToConfirmStoppingServiceTools)
            {
                string listOfNames = "";
                // usedServiceTools is filled by the server only on this result; the loop relies on
                // it being set here.
                for (int i = 0; i < usedServiceTools.Length; i++)
                {
                    // Names go one per line, each indented by two spaces, with no line break after
                    // the last one.
                    if (i != 0)
                        listOfNames += "\r\n";
                    listOfNames += "  " + usedServiceTools[i];
                }
                string question = string.Format("Some running Service Tools were detected:\r\n\r\n{0}\r\n\r\nDo you want to continue and close those tools?", listOfNames);
                DialogResult res = MessageBox.Show(question, "Switching to Productive Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Cancel leaves the mode unchanged and the running tools open; the result of the
                // stopping call is not checked.
                if (res == DialogResult.OK)
                    control.SwitchToProductiveModeWithStoppingServiceTools();
            }
        }
    }
}
