namespace StenShare.Model
{
    /// <summary>
    /// Reads and writes bytes in the lowest bits of carrier bytes.
    /// </summary>
    public static class BinaryHelper
    {
        /// <summary>
        /// Reads Count bytes: bit i, most significant first, is the lowest bit of carrier
        /// Offset + i * Level.
        /// </summary>
        /// <param name="Data">Carrier bytes</param>
        /// <param name="Offset">First carrier</param>
        /// <param name="Count">Number of bytes to read</param>
        /// <param name="Level">Distance between two carriers</param>
        /// <returns>The bytes read</returns>
        public static byte[] DecodeLSB(byte[] Data, int Offset, int Count, int Level)
        {
            byte[] Result = new byte[Count];

            for (int Bit = 0; Bit < Count * 8; Bit++)
            {
                Result[Bit / 8] |= (byte)((Data[Offset + Bit * Level] & 1) << (7 - Bit % 8));
            }

            return Result;
        }

        /// <summary>
        /// Writes Value the way <see cref="DecodeLSB"/> reads it.
        /// </summary>
        /// <param name="Data">Carrier bytes</param>
        /// <param name="Offset">First carrier</param>
        /// <param name="Value">Bytes to write</param>
        /// <param name="Level">Distance between two carriers</param>
        public static void EncodeLSB(byte[] Data, int Offset, byte[] Value, int Level)
        {
            for (int Bit = 0; Bit < Value.Length * 8; Bit++)
            {
                int Index = Offset + Bit * Level;
                Data[Index] = (byte)((Data[Index] & 0xFE) | ((Value[Bit / 8] >> (7 - Bit % 8)) & 1));
            }
        }
    }
}
