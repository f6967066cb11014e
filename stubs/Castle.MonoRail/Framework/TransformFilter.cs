// Stand-in for Castle MonoRail 2.x: a write-only stream over the response output (HttpResponse.Filter);
// subclasses change what Write passes on to BaseStream.
using System;
using System.IO;

namespace Castle.MonoRail.Framework
{
    public abstract class TransformFilter : Stream
    {
        protected TransformFilter(Stream baseStream)
        {
            BaseStream = baseStream;
        }

        public Stream BaseStream { get; private set; }

        public bool Closed { get; private set; }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return !Closed; } }
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            BaseStream.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            BaseStream.Flush();
        }

        public override void Close()
        {
            if (Closed)
                return;
            Closed = true;
            BaseStream.Close();
            base.Close();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
