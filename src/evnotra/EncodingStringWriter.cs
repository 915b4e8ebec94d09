/*
 * StringWriter over a caller's StringBuilder that reports the encoding given at construction
 * instead of its default UTF-16.
 */
using System.IO;
using System.Text;

namespace evnotra
{
    public class EncodingStringWriter : StringWriter
    {
        protected Encoding enc;

        public EncodingStringWriter(StringBuilder sb, Encoding enc)
            : base(sb)
        {
            this.enc = enc;
        }
        public override Encoding Encoding
        {
            get
            {
                return this.enc;
            }
        }
    }
}
