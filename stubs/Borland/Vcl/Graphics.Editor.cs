// Stand-in for Borland VCL for .NET's Graphics unit, the part the style sheet editor calls:
// loading a bitmap from a file.
namespace Borland.Vcl
{
    public partial class TBitmap
    {
        /// <summary>Reads a BMP file, as LoadFromStream does.</summary>
        public void LoadFromFile(string FileName)
        {
            byte[] Data = System.IO.File.ReadAllBytes(FileName);
            TMemoryStream Stream = new TMemoryStream();
            Stream.Write(Data, 0, Data.Length);
            Stream.Position = 0;
            LoadFromStream(Stream);
        }
    }
}
