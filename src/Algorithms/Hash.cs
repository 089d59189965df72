/*
 * Computes the SHA-512 of a file by streaming it from disk and returns the digest as 128 uppercase
 * hex characters without separators.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GalviVik.Foundation.Algorithms
{
    class Hashh
    {
        public static string FileToSHA512(string FileName)
        {
            using (var SHA512 = System.Security.Cryptography.SHA512.Create())
            {
                using (var Stream = File.OpenRead(FileName))
                {
                    return BitConverter.ToString(SHA512.ComputeHash(Stream)).Replace("-", "").ToUpperInvariant();
                }
            }
        }
    }
}
