namespace GalviVik.Algorithms
{
    class Processor
    {
        // XORs the data bits with the key bits block by block (block size equals key size): one call encrypts and decrypts.
        public static bool[] BytesProcessing(bool[] Data, bool[] Key)
        {
            if (Key.Length == 0)
            {
                return Data;
            }
            bool[] Result = new bool[Data.Length];
            for (int i = 0; i < Data.Length; i++)
            {
                Result[i] = Data[i] ^ Key[i % Key.Length];
            }
            return Result;
        }
    }
}
