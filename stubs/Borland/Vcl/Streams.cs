// Stand-in for Borland VCL for .NET's streams and filers (Classes unit): TReader and TWriter keep
// the filer's value-type format.
using System;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    public abstract partial class TStream : IDisposable
    {
        public abstract long Size { get; set; }
        public abstract long Position { get; set; }
        public abstract int Read(byte[] Buffer, int Offset, int Count);
        public abstract int Write(byte[] Buffer, int Offset, int Count);
        public virtual void Dispose() { }

        /// <summary>Reads exactly Count bytes, else raises EReadError.</summary>
        public void ReadBuffer(byte[] Buffer, int Count)
        {
            // Partial reads are repeated here until Count bytes have arrived, whereas the VCL's
            // ReadBuffer calls Read once and raises EReadError as soon as it returns fewer than
            // Count bytes.
            int N = 0, R;
            while (N < Count && (R = Read(Buffer, N, Count - N)) > 0) N += R;
            // The message is the resource name itself as a string, where the VCL raises with the
            // text of that resource string; the same holds for the write error below.
            if (N < Count) throw new EReadError("Borland.Vcl.Consts:SReadError");
        }

        public void WriteBuffer(byte[] Buffer, int Count)
        {
            if (Write(Buffer, 0, Count) != Count) throw new EWriteError("Borland.Vcl.Consts:SWriteError");
        }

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

        /// <summary>The stream's live buffer, exactly Size bytes: writing into it changes the stream.</summary>
        public byte[] Memory
        {
            get { if (FData.Length != FSize) Array.Resize(ref FData, (int)FSize); return FData; }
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

    public class EReadError : Exception
    {
        public EReadError(string Msg) : base(Msg) { }
    }

    public class EWriteError : Exception
    {
        public EWriteError(string Msg) : base(Msg) { }
    }

    /// <summary>The value types of the filer format: a type byte, then the little-endian payload.</summary>
    internal enum TValueType : byte
    {
        vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended, vaString, vaIdent, vaFalse, vaTrue, vaBinary, vaSet,
        vaLString, vaNil, vaCollection, vaSingle, vaCurrency, vaDate, vaWString, vaInt64, vaUTF8String, vaDouble
    }

    /// <summary>Reads values from a stream without reading ahead, so the stream stays just after the last value read.</summary>
    public partial class TReader : TFiler
    {
        private readonly TStream FStream;

        /// <summary>
        /// BufSize is ignored in this stub, unlike the VCL TReader, which reads ahead into a buffer
        /// of that size and moves the stream back over the unread part when it is freed.
        /// </summary>
        public TReader(TStream Stream, int BufSize) { FStream = Stream; }

        /// <summary>The component whose children are being read; whoever reads components sets it.</summary>
        public System.ComponentModel.Component Parent { get; set; }

        private byte[] ReadBytes(int Count)
        {
            byte[] B = new byte[Count];
            FStream.ReadBuffer(B, Count);
            return B;
        }

        private TValueType ReadValue() { return (TValueType)ReadBytes(1)[0]; }

        private static EReadError InvalidProperty() { return new EReadError("Borland.Vcl.Consts:SInvalidPropertyValue"); }

        private long ReadIntegerOf(TValueType T)
        {
            switch (T)
            {
                case TValueType.vaInt8: return (sbyte)ReadBytes(1)[0];
                case TValueType.vaInt16: return BitConverter.ToInt16(ReadBytes(2), 0);
                case TValueType.vaInt32: return BitConverter.ToInt32(ReadBytes(4), 0);
                case TValueType.vaInt64: return BitConverter.ToInt64(ReadBytes(8), 0);
                default: throw InvalidProperty();
            }
        }

        public int ReadInteger() { return (int)ReadIntegerOf(ReadValue()); }
        public bool ReadBoolean() { return ReadValue() == TValueType.vaTrue; }

        public string ReadString()
        {
            TValueType T = ReadValue();
            switch (T)
            {
                case TValueType.vaString: return Encoding.Latin1.GetString(ReadBytes(ReadBytes(1)[0]));
                case TValueType.vaLString: return Encoding.Latin1.GetString(ReadBytes(BitConverter.ToInt32(ReadBytes(4), 0)));
                case TValueType.vaWString: return Encoding.Unicode.GetString(ReadBytes(2 * BitConverter.ToInt32(ReadBytes(4), 0)));
                case TValueType.vaUTF8String: return Encoding.UTF8.GetString(ReadBytes(BitConverter.ToInt32(ReadBytes(4), 0)));
                default: throw InvalidProperty();
            }
        }

        public string ReadWideString() { return ReadString(); }
        public char ReadChar() { return ReadString()[0]; }

        public Currency ReadCurrency()
        {
            TValueType T = ReadValue();
            return T == TValueType.vaCurrency ? Currency.FromScaled(BitConverter.ToInt64(ReadBytes(8), 0)) : (Currency)ReadIntegerOf(T);
        }

        public TDateTime ReadDate()
        {
            TValueType T = ReadValue();
            return new TDateTime(T == TValueType.vaDate ? BitConverter.ToDouble(ReadBytes(8), 0) : ReadIntegerOf(T));
        }

        public double ReadFloat()
        {
            TValueType T = ReadValue();
            return T == TValueType.vaDouble ? BitConverter.ToDouble(ReadBytes(8), 0) : ReadIntegerOf(T);
        }

        public float ReadSingle()
        {
            TValueType T = ReadValue();
            return T == TValueType.vaSingle ? BitConverter.ToSingle(ReadBytes(4), 0) : ReadIntegerOf(T);
        }
    }

    /// <summary>Writes values into a buffer of BufSize bytes, passed to the stream when full and on Free.</summary>
    public partial class TWriter : TFiler
    {
        private readonly TStream FStream;
        private readonly int FBufSize;
        private readonly System.IO.MemoryStream FBuffer = new();

        public TWriter(TStream Stream, int BufSize) { FStream = Stream; FBufSize = Math.Max(BufSize, 1); }

        private void FlushBuffer()
        {
            FStream.WriteBuffer(FBuffer.ToArray(), (int)FBuffer.Length);
            FBuffer.SetLength(0);
        }

        public override void Dispose() { FlushBuffer(); }

        private void Write(TValueType T, byte[] Payload)
        {
            FBuffer.WriteByte((byte)T);
            FBuffer.Write(Payload, 0, Payload.Length);
            if (FBuffer.Length >= FBufSize) FlushBuffer();
        }

        private static byte[] Join(byte[] A, byte[] B)
        {
            byte[] R = new byte[A.Length + B.Length];
            A.CopyTo(R, 0);
            B.CopyTo(R, A.Length);
            return R;
        }

        public void WriteInteger(int Value)
        {
            if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) Write(TValueType.vaInt8, new[] { (byte)(sbyte)Value });
            else if (Value >= short.MinValue && Value <= short.MaxValue) Write(TValueType.vaInt16, BitConverter.GetBytes((short)Value));
            else Write(TValueType.vaInt32, BitConverter.GetBytes(Value));
        }

        public void WriteBoolean(bool Value) { Write(Value ? TValueType.vaTrue : TValueType.vaFalse, new byte[0]); }

        /// <summary>Latin-1 text as a short or long string, any other as UTF-8.</summary>
        public void WriteString(string Value)
        {
            Value ??= "";
            bool Latin1 = true;
            foreach (char C in Value) Latin1 &= C < 256;
            if (Latin1 && Value.Length < 256) Write(TValueType.vaString, Join(new[] { (byte)Value.Length }, Encoding.Latin1.GetBytes(Value)));
            else if (Latin1) Write(TValueType.vaLString, Join(BitConverter.GetBytes(Value.Length), Encoding.Latin1.GetBytes(Value)));
            else
            {
                byte[] B = Encoding.UTF8.GetBytes(Value);
                Write(TValueType.vaUTF8String, Join(BitConverter.GetBytes(B.Length), B));
            }
        }

        public void WriteWideString(string Value)
        {
            Value ??= "";
            Write(TValueType.vaWString, Join(BitConverter.GetBytes(Value.Length), Encoding.Unicode.GetBytes(Value)));
        }

        public void WriteChar(char Value) { WriteString(Value.ToString()); }
        public void WriteCurrency(Currency Value) { Write(TValueType.vaCurrency, BitConverter.GetBytes(Value.ToScaled())); }
        public void WriteDate(DateTime Value) { Write(TValueType.vaDate, BitConverter.GetBytes(Value.ToOADate())); }
        public void WriteFloat(double Value) { Write(TValueType.vaDouble, BitConverter.GetBytes(Value)); }
        public void WriteSingle(float Value) { Write(TValueType.vaSingle, BitConverter.GetBytes(Value)); }
    }
}
