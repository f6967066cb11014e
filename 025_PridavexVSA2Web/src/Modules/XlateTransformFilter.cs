/*
 * Response stream filter that decodes each written chunk as UTF-8, passes it through a
 * MarkupXlator and writes the re-encoded result to the base stream. The translator is resolved
 * from the shared container on the first write unless it was assigned beforehand.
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

            // Each chunk is transformed on its own, so markup or a multi-byte character split
            // across two Write calls reaches the translator in separate parts.
            string content = Encoding.UTF8.GetString(buffer, offset, count);

            if (MarkupXlator == null)
            {
                MarkupXlator = Global.SharedContainer.Resolve<MarkupXlator>();
            }
            content = MarkupXlator.Transform(content);

            byte[] newBytes = Encoding.UTF8.GetBytes(content);

            // The translated output can differ in length from count, so the whole new buffer is
            // written.
            BaseStream.Write(newBytes, 0, newBytes.Length);
        }
    }
}
