/*
 * Static helpers show Windows Forms message boxes captioned with the application's product name.
 * Every message and its parameters first go through MultiLengualSupport.TranslateFormat, so
 * callers pass untranslated format text. ShowQuestion returns true only when the user picks Yes.
 */
using System;
using System.Windows.Forms;

namespace Framework
{
    public class Msg
    {
        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private Msg()
        {
        }

        public static void ShowError(string errorText, params string[] formatParams)
        {
            ShowMessageBox(errorText,formatParams,MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        private static DialogResult ShowMessageBox(string message,object[] formatParams,MessageBoxButtons messageBoxButtons,MessageBoxIcon messageBoxIcon)
        {
            return ShowMessageBoxWithoutTranslation(
                MultiLengualSupport.TranslateFormat(message, formatParams),
                messageBoxButtons,messageBoxIcon);
        }

        private static DialogResult ShowMessageBoxWithoutTranslation(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return MessageBox.Show(message, _caption, messageBoxButtons, messageBoxIcon);
        }

        public static void ShowError(System.Exception e)
        {
            if (e is Exception)
                ShowError(null, e.Message);
            else
                ShowError("Error: {0}", e.Message);
        }

        public static void ShowError(string preText, System.Exception e)
        {
            // preText becomes the format text and the exception message its only parameter.
            ShowError(preText, e.Message);
        }

        public static bool ShowQuestion(string question, params string[] formatParams)
        {
            return ShowMessageBox(question, formatParams, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes;

        }

        public static void ShowMessage(string p, params string[] formatParams)
        {
            ShowMessageBox(p, formatParams, MessageBoxButtons.OK,MessageBoxIcon.Information);
        }

        /// <summary>
        /// Read once, when the type is initialized, and then reused as the caption for every box.
        /// </summary>
        private static string _caption=Application.ProductName;
    }
}
