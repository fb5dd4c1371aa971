using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;

namespace AlraLio.Report.Generator.Extensions
{
    /// <summary>
    /// MigraDoc's AddImage(string): a "base64:" string is inline image data, any other a file path.
    /// MigraDocCore takes an image source instead, read through ImageSharp.
    /// </summary>
    public static class MigraDocImageExtensions
    {
        private const string BASE64_PREFIX = "base64:";

        public static Image AddImage(this Paragraph paragraph, string image) => paragraph.AddImage(ToImageSource(image));

        public static Image AddImage(this Cell cell, string image) => cell.AddImage(ToImageSource(image));

        private static ImageSource.IImageSource ToImageSource(string image)
        {
            ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();

            return image.StartsWith(BASE64_PREFIX)
                ? ImageSource.FromBinary(image, () => Convert.FromBase64String(image.Substring(BASE64_PREFIX.Length)))
                : ImageSource.FromFile(image);
        }
    }
}
