namespace StenShare.Model
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using StenShare.Forms;

    /// <summary>
    /// Represent all information of the Decode Project.
    /// </summary>
    public class DecodeProject : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the DecodeProject class.
        /// </summary>
        public DecodeProject()
        {
        }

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
        /// Gets or sets decoded result.
        /// </summary>
        public Content Result { get; set; }

        /// <summary>
        /// Decode Message from Image.
        /// </summary>
        /// <param name="Owner">Owner Dialog</param>
        public string Decode(IWin32Window Owner)
        {
            // Returns null on success with Result set; otherwise returns a message for the user.
            // Picture must be non-null.
            byte[] pixels = null;

            BitmapData mapSource = null;

            try
            {
                // lock bits of source image
                mapSource = Picture.LockBits(
                    new Rectangle(0, 0, Picture.Width, Picture.Height),
                    ImageLockMode.ReadWrite,
                    PixelFormat.Format24bppRgb);

                // get source bytes
                int rowBytes = Picture.Width * 3;

                // Stride may include row padding, e.g. 10 px wide gives 30 data bytes padded to a
                // 32-byte stride; PNG does not keep padding, so only each row's data bytes are carriers.
                pixels = new byte[rowBytes * mapSource.Height];

                for (int row = 0; row < mapSource.Height; row++)
                {
                    Marshal.Copy(mapSource.Scan0 + row * mapSource.Stride, pixels, row * rowBytes, rowBytes);
                }
            }
            finally
            {
                // unlock bits
                if (mapSource != null)
                {
                    Picture.UnlockBits(mapSource);
                }
            }

            // The header is 24 bytes, one bit per carrier byte, so it needs 192 carrier bytes.
            if (pixels.Length < 24 * 8)
            {
                return "Picture could not be decoded";
            }

            byte[] sumBytes = BinaryHelper.DecodeLSB(pixels, 0, 20, 1);
            // The first 160 carrier bytes hold a 20-byte SHA1 of every byte after them, including
            // high bits, so any change past them fails the check.
            byte[] endHash;

            using (SHA1 hash = SHA1.Create())
            {
                endHash = hash.ComputeHash(pixels, 160, pixels.Length - 160);
            }

            if (!sumBytes.SequenceEqual(endHash))
            {
                return "Picture could not be decoded";
            }

            // password protection should be a byte 0x01 or 0x00
            byte passCheckByte = BinaryHelper.DecodeLSB(pixels, 160, 1, 1)[0];
            // Any value other than 0x01 is read as unprotected.
            PasswordProtect = passCheckByte == 0x01;

            // content type
            byte contentType = BinaryHelper.DecodeLSB(pixels, 168, 1, 1)[0];
            ContentType = (contentType == 0x01) ? ContentType.Binary : ContentType.Text;

            // content count
            byte contentCount = BinaryHelper.DecodeLSB(pixels, 176, 1, 1)[0];

            // level count and level
            byte levelCount = BinaryHelper.DecodeLSB(pixels, 184, 1, 1)[0];

            // A password that is already set is reused without asking.
            if (PasswordProtect && Password == null)
            {
                string p = FormPassword.AskPassword(Owner);

                if (p == null)
                {
                    return "Aborted by user";
                }

                Password = p;
            }

            int index = 24 * 8;

            for (int j = 0; j < contentCount; j++)
            {
                long remaining = (long)pixels.Length - index;

                // Each decoded byte uses 8 * levelCount carrier bytes, e.g. level 2 puts the
                // 4-byte length across 64.
                if (levelCount == 0 || 4L * 8 * levelCount > remaining)
                {
                    return "Picture could not be decoded";
                }

                // Decoding restarts at index, so each block includes its own 4-byte length.
                byte[] len = BinaryHelper.DecodeLSB(pixels, index, 4, levelCount);
                int clen = BitConverter.ToInt32(len, 0);

                // Long arithmetic keeps a large clen from overflowing before the bounds check.
                if (clen < 0 || (long)clen * 8 * levelCount > remaining)
                {
                    return "Picture could not be decoded";
                }

                byte[] content = BinaryHelper.DecodeLSB(pixels, index, clen, levelCount);

                Content cont = new Content();
                cont.Password = Password;
                cont.DecodeBytes(this, new List<byte>(content));

                // The first block that yields Data wins; any other block is skipped.
                if (cont.Data != null)
                {
                    Result = cont;
                    return null;
                }

                index += clen * 8 * levelCount;
            }

            return "Picture could not be decoded";
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose Resouces
        /// </summary>
        public void Dispose()
        {
            PictureName = null;

            // Nulling after disposal makes a second Dispose call do nothing.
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
