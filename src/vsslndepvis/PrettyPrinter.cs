/*
 * Writes text into a RichTextBox, either plain or bold, ending each line with a CR LF pair.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace vsslndepvis
{
    class PrettyPrinter : IPrettyPrinter
    {
        const string NewLine = "\r\n";
        private RichTextBox ed;
        public PrettyPrinter(RichTextBox ed)
        {
            this.ed = ed;
        }

        public void AppendBoldLine(string line)
        {
            int selectionstart = ed.SelectionStart;
            ed.AppendText(line);
            // Works out the length of the appended text from how far SelectionStart moved, plus
            // one. That range is then selected and made bold before the line break is added, so
            // the break keeps the default font.
            int selectionlength = ed.SelectionStart - selectionstart + 1;
            Font newfont = new Font(ed.Font, FontStyle.Bold);
            ed.Select(selectionstart, selectionlength);
            ed.SelectionFont = newfont;
            ed.AppendText(NewLine);
        }

        public void AppendLine()
        {
            ed.AppendText(NewLine);
        }

        public void AppendLine(string line)
        {
            ed.AppendText(line + NewLine);
        }

    }
}
