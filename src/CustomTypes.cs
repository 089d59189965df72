/*
 * Static conversions between text and values. They turn "1"/"0"/"N" flags into bool and bool?,
 * parse doubles, and map UTF-16 strings and ushorts to and from 16-bit bit arrays, least
 * significant bit first. They also write numbers in bases up to 36 or in a 62-character base, and
 * render a time as colon-separated text. The 62-character alphabet and its reverse lookup are
 * built once, by static initializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GalviVik
{
    public class Converters
    {
        #region Variables
        private static readonly char[] BaseChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".ToCharArray();
        /// <summary>
        /// Maps each BaseChars character to its digit value, e.g. 'A' → 10 and 'a' → 36, for
        /// BaseToLong.
        /// </summary>
        private static readonly Dictionary<char, int> CharValues = BaseChars.Select((c, i) => new { Char = c, Index = i }).ToDictionary(c => c.Char, c => c.Index);
        #endregion
        #region Processing
        public static bool StringToBool(string String, bool Default = false)
        {
            if (String == "1")
            {
                return true;
            }
            if (String == "0")
            {
                return false;
            }
            return Default;
        }
        public static string BoolToString(bool Bool, string True = "1", string False = "0")
        {
            return Bool ? True : False;
        }

        /// <summary>
        /// Any other string, including null, returns Default.
        /// </summary>
        public static bool? StringToNBool(string String, bool? Default = false)
        {
            switch (String)
            {
                case "1":
                    return true;
                case "0":
                    return false;
                case "N":
                    return null;
                default:
                    return Default;
            }
        }
        public static string NBoolToString(bool? NBool, string True = "1", string False = "0", string Null = "N")
        {
            if(NBool is not null)
            {
                return (bool)NBool ? True : False;
            }
            return Null;
        }

        public static double StringToDouble(string String, byte Error = 0)
        {
            double result = Error;
            // TryParse uses the current culture, so the accepted decimal separator depends on
            // system settings. On failure, Error is returned.
            if (!double.TryParse(String, out result))
            {
                result = Error;
            }
            return result;
        }

        /// <summary>
        /// Each char yields 16 bits, least significant first; e.g. 'A' (0x41) sets bits 0 and 6 of
        /// its block. An empty string gives an empty array.
        /// </summary>
        public static bool[] StringToBits(string String)
        {
            bool[] Bits = new bool[String.Length * 16];
            for (int i = 0; i < String.Length; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    Bits[i * 16 + j] = ((String[i] >> j) & 1) == 1;
                }
            }
            return Bits;
        }
        public static bool[] UShortToBits(ushort UShort)
        {
            bool[] Bits = new bool[16];
            for (int i = 0; i < 16; i++)
            {
                Bits[i] = ((UShort >> i) & 1) == 1;
            }
            return Bits;
        }
        public static string BitsToString(bool[] Bits)
        {
            string String = "";
            // Only whole 16-bit blocks are read; leftover trailing bits are ignored.
            for (int i = 0; i < Bits.Length / 16; i++)
            {
                ushort Val = 0;
                bool[] FormattedBits = new bool[16];
                for (int j = 0; j < 16; j++)
                {
                    FormattedBits[j] = Bits[i * 16 + j];
                }
                for (int j = 8; j < 16; j++)
                {
                    if (FormattedBits[j])
                        Val |= (byte)(1 << j - 8);
                }
                // The high byte is built in the low eight bits first, and multiplying by 256 moves
                // it up before the low byte is ORed in.
                Val *= 256;
                for (int j = 0; j < 8; j++)
                {
                    if (FormattedBits[j])
                        Val |= (byte)(1 << j);
                }
                String += ((char)Val).ToString();
            }
            return String;
        }
        /// <summary>
        /// Reads only the first 16 entries and needs at least that many. For example, bits 0 and 8
        /// set give 256 + 1 = 257.
        /// </summary>
        public static ushort BitsToUShort(bool[] Bits)
        {
            ushort Return = 0;
            for (int j = 8; j < 16; j++)
            {
                if (Bits[j])
                    Return |= (byte)(1 << j - 8);
            }
            Return *= 256;
            for (int j = 0; j < 8; j++)
            {
                if (Bits[j])
                    Return |= (byte)(1 << j);
            }
            return Return;
        }

        public static string DecimalToArbitrarySystem(long decimalNumber, int radix)
        {
            // Only digits and uppercase letters are used as digit characters, which limits radix
            // to 2..36.
            if (radix < 2 || radix > "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length)
            {
                throw new ArgumentException("The radix must be >= 2 and <= " +
                    "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length.ToString());
            }
            if (decimalNumber == 0)
            {
                return "0";
            }
            // Digits fill a 64-slot buffer from the right, enough for a 63-bit magnitude in base
            // 2. For example, 255 in radix 16: 255 % 16 = 15 gives 'F', then 15 % 16 = 15 gives
            // 'F', so the result is "FF".
            int index = 63;
            long i = Math.Abs(decimalNumber);
            char[] CharArray = new char[64];
            while (i != 0)
            {
                int remainder = (int)(i % radix);
                CharArray[index--] = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[remainder];
                i /= radix;
            }
            string result = new string(CharArray, index + 1, 64 - index - 1);
            if (decimalNumber < 0)
            {
                result = "-" + result;
            }
            return result;
        }

        public static string LongToBase(long value)
        {
            long targetBase = BaseChars.Length;
            // The buffer holds ceil(log62(value + 1)) digits, with a minimum of 1 so that 0 gives
            // "0". For example, 62 needs 2 digits and becomes "10".
            char[] buffer = new char[Math.Max((int)Math.Ceiling(Math.Log(value + 1, targetBase)), 1)];
            var i = buffer.Length;
            do
            {
                buffer[--i] = BaseChars[value % targetBase];
                value = value / targetBase;
            }
            while (value > 0);

            return new string(buffer, i, buffer.Length - i);
        }

        public static long BaseToLong(string number)
        {
            char[] chrs = number.ToCharArray();
            var m = chrs.Length - 1;
            long radix = BaseChars.Length;
            int n;
            long charValue;
            long result = 0;
            for (var i = 0; i < chrs.Length; i++)
            {
                // A character outside BaseChars throws KeyNotFoundException from the dictionary
                // lookup.
                charValue = CharValues[chrs[i]];

                n = charValue > 0 ? (int)charValue : 0;
                // Each digit is weighted by 62 raised to its distance from the right end, so "10"
                // gives 1 × 62 + 0 = 62.
                result += n * (long)Math.Pow(radix, m--);
            }
            return result;
        }

        public static string HMStimeToString(HMStime Time)
        {
            // Components are joined as they are, with no zero padding added here.
            return Time.Hour + ":" + Time.Minute + ":" + Time.Second;
        }
        #endregion
    }
}
