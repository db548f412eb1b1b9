// Replacement for the LL.UserInfo message library: shows errors to the user in a message box.
using System;
using System.Windows.Forms;

namespace LL.UserInfo
{
    /// <summary>
    /// Shows messages to the user.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Shows an exception to the user
        /// </summary>
        public static void ErrorMemo(Exception ex)
        {
            ErrorMemo(ex.Message, ex.ToString());
        }

        /// <summary>
        /// Shows an error with its details to the user
        /// </summary>
        public static void ErrorMemo(string message, string details)
        {
            MessageBox.Show(message + Environment.NewLine + Environment.NewLine + details, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
