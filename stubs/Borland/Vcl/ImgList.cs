// Stand-in for Borland VCL for .NET's ImgList unit: image lists holding equal-sized images with
// masks, drawn through the GDI stand-in (disabled images drawn embossed).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public enum TImageType : byte { itImage, itMask }

    public partial class TCustomImageList : Component
    {
        /// <summary>Marks the constructor that takes the image size.</summary>
        public struct __nd949bbf04837c28ed2eea5b7 { }

        private sealed class TImage
        {
            public uint[] Pixels;
            public bool[] Opaque;
        }

        private readonly List<TImage> FImages = new List<TImage>();
        private int FWidth = 16, FHeight = 16;
        protected internal bool Disposed_;

        public TCustomImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public TCustomImageList(int AWidth, int AHeight, __nd949bbf04837c28ed2eea5b7 AMarker) : this((Component)null)
        {
            FWidth = AWidth;
            FHeight = AHeight;
        }

        /// <summary>Changing the size clears the list.</summary>
        public int Width { get => FWidth; set { if (FWidth != value) { FWidth = value; Clear(); } } }
        public int Height { get => FHeight; set { if (FHeight != value) { FHeight = value; Clear(); } } }
        public bool Masked { get; set; } = true;
        public TImageType ImageType { get; set; } = TImageType.itImage;
        public int Count => FImages.Count;

        public void Clear() { FImages.Clear(); }

        /// <summary>Adds the image cut into Width-wide pieces; a mask pixel that is not black marks a transparent pixel.</summary>
        public int Add(TBitmap Image, TBitmap Mask)
        {
            return AddImages(Image, (X, Y) => Mask == null || X >= Mask.Width || Y >= Mask.Height || (int)Mask.Canvas.get_Pixels(X, Y) == 0);
        }

        /// <summary>Adds the image cut into Width-wide pieces; pixels of MaskColor are transparent.</summary>
        public int AddMasked(TBitmap Image, TColor MaskColor)
        {
            int Mask = Units.Graphics.ColorToRGB(MaskColor);
            return AddImages(Image, (X, Y) => (int)Image.Canvas.get_Pixels(X, Y) != Mask);
        }

        private int AddImages(TBitmap Image, Func<int, int, bool> IsOpaque)
        {
            if (Image == null || Image.Empty || FWidth <= 0 || FHeight <= 0) return -1;
            int First = FImages.Count;
            int Pieces = global::System.Math.Max(1, Image.Width / FWidth);
            for (int P = 0; P < Pieces; P++)
            {
                TImage I = new TImage { Pixels = new uint[FWidth * FHeight], Opaque = new bool[FWidth * FHeight] };
                for (int Y = 0; Y < FHeight; Y++)
                    for (int X = 0; X < FWidth; X++)
                    {
                        int SX = P * FWidth + X;
                        if (SX >= Image.Width || Y >= Image.Height) continue;
                        I.Pixels[Y * FWidth + X] = (uint)Image.Canvas.get_Pixels(SX, Y);
                        I.Opaque[Y * FWidth + X] = IsOpaque(SX, Y);
                    }
                FImages.Add(I);
            }
            return First;
        }

        /// <summary>Draws image Index at (X, Y), through its mask when Masked. A disabled image is its
        /// non-white opaque pixels in clBtnHighlight one pixel down and right, then in clBtnShadow.</summary>
        public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true)
        {
            if (Index < 0 || Index >= FImages.Count) return;
            TImage I = FImages[Index];
            IntPtr DC = Canvas.Handle;
            if (Enabled)
            {
                for (int J = 0; J < FHeight; J++)
                    for (int K = 0; K < FWidth; K++)
                        if (!Masked || I.Opaque[J * FWidth + K]) Windows.PutPixel(DC, X + K, Y + J, I.Pixels[J * FWidth + K]);
                return;
            }
            uint Hilight = (uint)Units.Graphics.ColorToRGB(TColor.clBtnHighlight), Shadow = (uint)Units.Graphics.ColorToRGB(TColor.clBtnShadow);
            for (int Pass = 0; Pass < 2; Pass++)
                for (int J = 0; J < FHeight; J++)
                    for (int K = 0; K < FWidth; K++)
                        if ((!Masked || I.Opaque[J * FWidth + K]) && (I.Pixels[J * FWidth + K] & 0xFFFFFF) != 0xFFFFFF)
                            Windows.PutPixel(DC, X + K + 1 - Pass, Y + J + 1 - Pass, Pass == 0 ? Hilight : Shadow);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)
            {
                FImages.Clear();
                Disposed_ = true;
            }
            base.Dispose(disposing);
        }
    }

    public partial class TImageList : TCustomImageList
    {
        public TImageList(Component AOwner) : base(AOwner) { }
        public TImageList(int AWidth, int AHeight, __nd949bbf04837c28ed2eea5b7 AMarker) : base(AWidth, AHeight, AMarker) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TImageIndexAttribute : Attribute { }
}

namespace Borland.Vcl.Units
{
    /// <summary>The ImgList unit, whose class constructor the units run before their own.</summary>
    public sealed partial class ImgList { }
}
