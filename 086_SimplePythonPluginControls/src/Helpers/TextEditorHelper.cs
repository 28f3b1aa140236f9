using System.Diagnostics;

namespace SimplePythonPlugin.Helpers
{
    public static class TextEditorHelper
    {
        /// <summary>
        /// Opens the file in the system's text editor.
        /// </summary>
        public static void LaunchTextEditor(string filePath)
        {
            Process.Start("notepad.exe", "\"" + filePath + "\"");
        }
    }
}
