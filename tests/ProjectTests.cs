namespace StenShare.Tests
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;
    using StenShare.Model;
    using Xunit;

    /// <summary>
    /// Hides content in pictures with EncodeProject and reads it back with DecodeProject.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// Hides Data in a picture of the given size and returns the result saved and loaded as PNG.
        /// </summary>
        private static Bitmap EncodeToPng(int Width, int Height, ContentType Type, byte[] Data, string Password)
        {
            Bitmap Picture = new Bitmap(Width, Height);
            for (int X = 0; X < Width; X++)
            {
                for (int Y = 0; Y < Height; Y++)
                {
                    Picture.SetPixel(X, Y, Color.FromArgb(X * 5 % 256, Y * 7 % 256, (X + Y) % 256));
                }
            }

            EncodeProject Project = new EncodeProject { Picture = Picture, ContentType = Type, Content = new Content { Data = Data } };
            Project.PasswordProtect = Password != null;
            Project.Password = Password;
            Assert.Null(Project.Encode());

            string FileName = Path.GetTempFileName();
            Project.Result.Save(FileName, ImageFormat.Png);
            byte[] Png = File.ReadAllBytes(FileName);
            File.Delete(FileName);
            return new Bitmap(new MemoryStream(Png));
        }

        /// <summary>
        /// Decodes a picture with a password set beforehand.
        /// </summary>
        private static DecodeProject Decode(Bitmap Picture, string Password, out string Message)
        {
            DecodeProject Project = new DecodeProject { Picture = Picture, Password = Password };
            Message = Project.Decode(null);
            return Project;
        }

        /// <summary>
        /// A text hidden in a picture with padded rows reads back after a PNG save.
        /// </summary>
        [Fact]
        public void TextRoundTripsThroughPngWithPaddedRows()
        {
            // 50 pixels make 150 bytes a row, padded to a 152-byte stride.
            string Message;
            DecodeProject Project = Decode(EncodeToPng(50, 20, ContentType.Text, Encoding.UTF8.GetBytes("hidden text"), null), null, out Message);

            Assert.Null(Message);
            Assert.Equal(ContentType.Text, Project.ContentType);
            Assert.Equal("hidden text", Encoding.UTF8.GetString(Project.Result.Data));
        }

        /// <summary>
        /// A picture with too few carriers for the content is refused.
        /// </summary>
        [Fact]
        public void PictureTooSmallIsRefused()
        {
            EncodeProject Project = new EncodeProject { Picture = new Bitmap(10, 10), Content = new Content { Data = new byte[20] } };

            Assert.Equal("Picture is too small for this content", Project.Encode());
        }

        /// <summary>
        /// A protected file reads back with its password and not with another.
        /// </summary>
        [Fact]
        public void ProtectedFileNeedsTheRightPassword()
        {
            byte[] Data = { 0, 1, 2, 254, 255, 7 };
            Bitmap Picture = EncodeToPng(40, 30, ContentType.Binary, Data, "secret");
            string Message;

            DecodeProject Project = Decode(Picture, "secret", out Message);
            Assert.Null(Message);
            Assert.True(Project.PasswordProtect);
            Assert.Equal(ContentType.Binary, Project.ContentType);
            Assert.Equal(Data, Project.Result.Data);

            Decode(Picture, "wrong", out Message);
            Assert.Equal("Picture could not be decoded", Message);
        }

        /// <summary>
        /// A picture holding nothing, or changed after encoding, is refused.
        /// </summary>
        [Fact]
        public void PlainOrChangedPictureIsRefused()
        {
            string Message;
            Decode(new Bitmap(40, 30), null, out Message);
            Assert.Equal("Picture could not be decoded", Message);

            Bitmap Picture = EncodeToPng(40, 30, ContentType.Text, Encoding.UTF8.GetBytes("text"), null);
            Color Pixel = Picture.GetPixel(39, 29);
            Picture.SetPixel(39, 29, Color.FromArgb(Pixel.R, Pixel.G, Pixel.B ^ 1));
            Decode(Picture, null, out Message);
            Assert.Equal("Picture could not be decoded", Message);
        }
    }
}
