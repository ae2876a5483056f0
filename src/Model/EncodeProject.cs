namespace StenShare.Model
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    /// <summary>
    /// Represent all information of the Encode Project.
    /// </summary>
    public class EncodeProject : IDisposable
    {
        /// <summary>
        /// Gets or sets picture's file name.
        /// </summary>
        public string PictureName { get; set; }

        /// <summary>
        /// Gets or sets picture.
        /// </summary>
        public Bitmap Picture { get; set; }

        /// <summary>
        /// Gets or sets password protection setting
        /// </summary>
        public bool PasswordProtect { get; set; }

        /// <summary>
        /// Gets or sets password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets content type
        /// </summary>
        public ContentType ContentType { get; set; }

        /// <summary>
        /// Gets or sets the content to hide.
        /// </summary>
        public Content Content { get; set; }

        /// <summary>
        /// Gets or sets encoded result picture.
        /// </summary>
        public Bitmap Result { get; set; }

        /// <summary>
        /// Hides the content in the picture.
        /// </summary>
        /// <returns>Null on success with Result set; otherwise a message for the user</returns>
        public string Encode()
        {
            int RowBytes = Picture.Width * 3;
            byte[] Pixels = new byte[RowBytes * Picture.Height];
            CopyPixels(Picture, Pixels, ImageLockMode.ReadOnly);

            byte[] Block = Content.EncodeBytes(this);

            // The largest level up to 255 at which the block fits after the 192 header carriers.
            int Level = (int)Math.Min(255, ((long)Pixels.Length - 24 * 8) / (Block.Length * 8L));

            if (Level < 1)
            {
                return "Picture is too small for this content";
            }

            byte[] Header = { (byte)(PasswordProtect ? 0x01 : 0x00), (byte)ContentType, 1, (byte)Level };
            BinaryHelper.EncodeLSB(Pixels, 160, Header, 1);
            BinaryHelper.EncodeLSB(Pixels, 24 * 8, Block, Level);
            BinaryHelper.EncodeLSB(Pixels, 0, SHA1.Create().ComputeHash(Pixels, 160, Pixels.Length - 160), 1);

            Result = new Bitmap(Picture.Width, Picture.Height, PixelFormat.Format24bppRgb);
            CopyPixels(Result, Pixels, ImageLockMode.WriteOnly);
            return null;
        }

        /// <summary>
        /// Copies the carrier bytes, Width * 3 of each row, between a picture and Pixels.
        /// </summary>
        /// <param name="Target">Picture locked as 24bpp</param>
        /// <param name="Pixels">Carrier bytes</param>
        /// <param name="Mode">ReadOnly reads the picture, WriteOnly writes it</param>
        private static void CopyPixels(Bitmap Target, byte[] Pixels, ImageLockMode Mode)
        {
            BitmapData Map = Target.LockBits(new Rectangle(0, 0, Target.Width, Target.Height), Mode, PixelFormat.Format24bppRgb);

            try
            {
                int RowBytes = Target.Width * 3;

                for (int Row = 0; Row < Target.Height; Row++)
                {
                    IntPtr Line = Map.Scan0 + Row * Map.Stride;

                    if (Mode == ImageLockMode.ReadOnly)
                    {
                        Marshal.Copy(Line, Pixels, Row * RowBytes, RowBytes);
                    }
                    else
                    {
                        Marshal.Copy(Pixels, Row * RowBytes, Line, RowBytes);
                    }
                }
            }
            finally
            {
                Target.UnlockBits(Map);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose Resouces; the Content stays with the editor that made it.
        /// </summary>
        public void Dispose()
        {
            PictureName = null;
            Content = null;

            if (Picture != null)
            {
                Picture.Dispose();
            }
            Picture = null;

            if (Result != null)
            {
                Result.Dispose();
            }
            Result = null;
        }
        #endregion
    }
}
