namespace StenShare.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;

    /// <summary>
    /// Represent the content hidden in a picture.
    /// </summary>
    public class Content : IDisposable
    {
        /// <summary>
        /// Gets or sets password used to decrypt the content.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets content data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Builds the block hidden in a picture: its Int32 length, the SHA1 of Data, then Data,
        /// or an 8-byte salt and Data encrypted when the project is password protected.
        /// </summary>
        /// <param name="Project">Encode Project</param>
        /// <returns>The block</returns>
        public byte[] EncodeBytes(EncodeProject Project)
        {
            List<byte> Block = new List<byte>(SHA1.Create().ComputeHash(Data));

            if (Project.PasswordProtect)
            {
                byte[] Salt = new byte[8];
                RandomNumberGenerator.Create().GetBytes(Salt);
                Block.AddRange(Salt);
                Block.AddRange(Crypt(Project.Password, Salt, Data, true));
            }
            else
            {
                Block.AddRange(Data);
            }

            Block.InsertRange(0, BitConverter.GetBytes(Block.Count + 4));
            return Block.ToArray();
        }

        /// <summary>
        /// Reads a block built by <see cref="EncodeBytes"/>; sets Data only when it checks out.
        /// </summary>
        /// <param name="Project">Decode Project</param>
        /// <param name="Bytes">The block, its length included</param>
        public void DecodeBytes(DecodeProject Project, List<byte> Bytes)
        {
            if (Bytes.Count < 24)
            {
                return;
            }

            byte[] Hash = Bytes.GetRange(4, 20).ToArray();
            byte[] Result = Bytes.Skip(24).ToArray();

            if (Project.PasswordProtect)
            {
                try
                {
                    Result = Crypt(Password, Result.Take(8).ToArray(), Result.Skip(8).ToArray(), false);
                }
                catch (CryptographicException)
                {
                    return;
                }
            }

            using (SHA1 Sha = SHA1.Create())
            {
                if (Sha.ComputeHash(Result).SequenceEqual(Hash))
                {
                    Data = Result;
                }
            }
        }

        /// <summary>
        /// Encrypts or decrypts with AES, key and IV derived from the password and salt.
        /// </summary>
        /// <param name="Password">Password</param>
        /// <param name="Salt">Salt</param>
        /// <param name="Input">Bytes to transform</param>
        /// <param name="Encrypt">True to encrypt, False to decrypt</param>
        /// <returns>Transformed bytes</returns>
        private static byte[] Crypt(string Password, byte[] Salt, byte[] Input, bool Encrypt)
        {
            using (Rfc2898DeriveBytes Derive = new Rfc2898DeriveBytes(Password, Salt))
            using (Aes Cipher = Aes.Create())
            {
                Cipher.Key = Derive.GetBytes(32);
                Cipher.IV = Derive.GetBytes(16);
                ICryptoTransform Transform = Encrypt ? Cipher.CreateEncryptor() : Cipher.CreateDecryptor();
                return Transform.TransformFinalBlock(Input, 0, Input.Length);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose Resouces
        /// </summary>
        public void Dispose()
        {
            Password = null;
            Data = null;
        }
        #endregion
    }
}
