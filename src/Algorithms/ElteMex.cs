/*
 * Holds the session key as bits, starting from the text "A", and runs text through
 * Processor.BytesProcessing with that key; Encrypt and Decrypt make the same call.
 */
using System.Numerics;
using GalviVik.Algorithms;

namespace GalviVik.Foundation.Algorithms
{
    class ElteMex
    {
        public static bool[] key = Converters.StringToBits("A");
        public static string Encrypt(string Data)
        {
            return Converters.BitsToString(Processor.BytesProcessing(Converters.StringToBits(Data), key));
        }
        public static string Decrypt(string Data)
        {
            return Converters.BitsToString(Processor.BytesProcessing(Converters.StringToBits(Data), key));
        }
    }
}
