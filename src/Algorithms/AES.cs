using System;
using System.Windows;

namespace GalviVik.Foundation.Algorithms
{
    class AES
    {
        public static string Encrypt(string Data, byte Type, byte Parameter)
        {
            return "Current AES module is a plug ('En', '" + Type + "', '" + Parameter + "').";
        }
        public static string Decrypt(string Data, byte Type, byte Parameter)
        {
            return "Current AES module is a plug ('De', '" + Type + "', '" + Parameter + "').";
        }
    }
}
