/*
 * Adds an AppendLine extension to RichTextBox that appends the text followed by CR LF.
 */
using System;
using System.Windows.Forms;

namespace vsslndepvis
{
    public static class RichTextBoxExtensions
    {
        private const String NewLine = "\r\n";

        public static void AppendLine(this RichTextBox ed, String s)
        {
            ed.AppendText(s + NewLine);
        }
    }

}
