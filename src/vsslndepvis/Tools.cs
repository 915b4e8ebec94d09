/*
 * Static helpers for forms and file reading: one applies the dialog font to a whole control tree,
 * and the others open or read a file and return null when it is missing or reading fails.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace vsslndepvis
{
    public static class Tools
    {
        /// <summary>
        /// Recurses through every child control so the whole tree gets the system dialog font, not
        /// just the top control.
        /// </summary>
        public static void SetFont(Control c)
        {
            c.Font = System.Drawing.SystemFonts.DialogFont;
            if (c.Controls != null)
            {
                foreach (Control child in c.Controls)
                    SetFont(child);
            }
        }

        public static StreamReader GetStreamReader(String filename)
        {
            try
            {
                // The caller owns the returned reader and must dispose it.
                if (File.Exists(filename))
                    return new StreamReader(filename);
                else return null;
            }
            catch
            {
                return null;
            }
        }

        public static XmlDocument GetXmlDocument(String filename)
        {
            if (File.Exists(filename) == false) return null;

            try
            {
                XmlDocument xd = new XmlDocument();
                // A file that is not well-formed XML makes this method return null instead of
                // throwing.
                xd.Load(filename);
                return xd;
            }
            catch
            {
                return null;
            }
        }

        public static String[] GetAllLines(String filename)
        {
            if (File.Exists(filename) == false) return null;

            try
            {
                // Any read failure, such as a locked file, yields null, so callers have to check
                // for null before using the lines.
                return File.ReadAllLines(filename);
            }
            catch
            {
                return null;
            }
        }

    }
}
