// Stand-in for Borland VCL for .NET's streams and filers (Classes unit).
using System;

namespace Borland.Vcl
{
    public abstract partial class TStream : IDisposable
    {
        public abstract long Size { get; set; }
        public abstract long Position { get; set; }
        public abstract int Read(byte[] Buffer, int Offset, int Count);
        public abstract int Write(byte[] Buffer, int Offset, int Count);
        public virtual void Dispose() { }

        public long Seek(long Offset, int Origin)
        {
            Position = Origin == 0 ? Offset : Origin == 1 ? Position + Offset : Size + Offset;
            return Position;
        }
    }

    public partial class TMemoryStream : TStream
    {
        private byte[] FData = new byte[0];
        private long FSize, FPosition;

        /// <summary>The stream's bytes, exactly Size of them.</summary>
        public byte[] Memory
        {
            get { byte[] B = new byte[FSize]; Array.Copy(FData, B, FSize); return B; }
        }

        public override long Size
        {
            get => FSize;
            set
            {
                if (value > FData.Length) Array.Resize(ref FData, (int)Math.Max(value, FData.Length * 2));
                if (value > FSize) Array.Clear(FData, (int)FSize, (int)(value - FSize));
                FSize = value;
                if (FPosition > FSize) FPosition = FSize;
            }
        }

        public override long Position { get => FPosition; set => FPosition = Math.Max(0, value); }

        public override int Read(byte[] Buffer, int Offset, int Count)
        {
            int N = (int)Math.Max(0, Math.Min(Count, FSize - FPosition));
            Array.Copy(FData, FPosition, Buffer, Offset, N);
            FPosition += N;
            return N;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            if (FPosition + Count > FSize) Size = FPosition + Count;
            Array.Copy(Buffer, Offset, FData, FPosition, Count);
            FPosition += Count;
            return Count;
        }

        public void Clear() { Size = 0; FPosition = 0; }
    }

    public partial class TReader : TFiler { }
    public partial class TWriter : TFiler { }
}
