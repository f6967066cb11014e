/*
 * Collects everything written to the response in memory and turns it into translated output only
 * when it is flushed. Write just appends to _pending, and Flush decodes the whole buffer as UTF-8,
 * runs it through MarkupXlator and writes the result to the base stream. Close flushes first, so
 * pending output is not lost when the stream is closed.
 */
using System.IO;
using System.Text;
using Castle.MonoRail.Framework;
using Pridavex.Commons.VSA.Utility;

namespace Pridavex.VSA2.Web.Modules
{
    public class XlateTransformFilter : TransformFilter
    {
        private MarkupXlator _markupXlator;
        private readonly MemoryStream _pending = new MemoryStream();
        public MarkupXlator MarkupXlator
        {
            get { return _markupXlator; }
            set { _markupXlator = value; }
        }

        public XlateTransformFilter(Stream baseStream)
            : base(baseStream)
        {
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (Closed) throw new System.ObjectDisposedException("XlateTransformFilter");

            _pending.Write(buffer, offset, count);
        }

        // The output is translated when it is flushed, which the host does at the end of the
        // request while the request's components are still at hand.
        public override void Flush()
        {
            // An empty buffer is passed straight through, so repeated flushes do not resolve a
            // translator or write anything.
            if (_pending.Length == 0)
            {
                base.Flush();
                return;
            }

            // Decoding the whole buffer in one pass keeps multi-byte characters whole even when
            // they were split across Write calls; GetBuffer can be longer than the data, so Length
            // bounds the read.
            string content = Encoding.UTF8.GetString(_pending.GetBuffer(), 0, (int)_pending.Length);
            _pending.SetLength(0);

            if (MarkupXlator == null)
            {
                // The translator is resolved lazily from the shared container on the first
                // non-empty flush unless one was assigned through the property.
                MarkupXlator = Global.SharedContainer.Resolve<MarkupXlator>();
            }
            content = MarkupXlator.Transform(content);

            byte[] newBytes = Encoding.UTF8.GetBytes(content);

            BaseStream.Write(newBytes, 0, newBytes.Length);
            base.Flush();
        }

        public override void Close()
        {
            if (!Closed) Flush();
            base.Close();
        }
    }
}
