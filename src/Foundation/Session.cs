/*
 * Holds the process-wide encryption session: the chosen algorithm, the AES key size, a set-up flag
 * and an optional history of calls. Encrypt and Decrypt both go through Process, which picks the
 * algorithm and records the result. SetUp and Clear change the state and then refresh the main
 * window once any window has been shown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GalviVik.Foundation.Algorithms;

namespace GalviVik
{
    public class HMStime
    {
        public int Hour;
        public int Minute;
        public int Second;
    }
    public class Message
    {
        public HMStime Time;
        public bool Encrypted;
        public string Input;
        public string Output;
        public override string ToString()
        {
            return Converters.HMStimeToString(Time) + (Encrypted ? " Encrypted: " : " Decrypted: ") + Input + " -> " + Output;
        }
    }
    public static class Session
    {
        /// <summary>
        /// Process sends only 1 to AES; every other value, including the default 0, takes the
        /// ElteMex branch.
        /// </summary>
        public static byte SymmetricAlgorithm = 0; // 1 - AES, 2 - ElteMex
        public static byte AESParameter = 3; // 1 - AES-128, 2 - AES-192, 3 - AES-256
        public static bool SettedUp = false;
        public static List<Message> History = new List<Message>();
        public static void SetUp()
        {
            SettedUp = true;
            Log.TryAddMessage("Session set up ('" + SymmetricAlgorithm + "', '" + AESParameter + "').", LogMessage.MessageTypes.GMI_COMPLETE);
            UpdateMainWindow();
        }
        public static void Clear()
        {
            // Restores the field defaults and resets the ElteMex key; History is left as it is.
            SettedUp = false;
            SymmetricAlgorithm = 0;
            AESParameter = 3;
            ElteMex.key = Converters.StringToBits("A");
            Log.TryAddMessage("Session cleared.", LogMessage.MessageTypes.GMI_REFRESHING);
            UpdateMainWindow();
        }
        public static string Encrypt(string Data)
        {
            return Process(Data, true);
        }
        public static string Decrypt(string Data)
        {
            return Process(Data, false);
        }
        static string Process(string Input, bool Encrypt)
        {
            string Output;
            if (SymmetricAlgorithm == 1)
            {
                Output = Encrypt ? AES.Encrypt(Input, 0, AESParameter) : AES.Decrypt(Input, 0, AESParameter);
            }
            else
            {
                // ElteMex's output is raw UTF-16 code units (control characters, U+0000): it is carried as Base64 of those units, so that it survives copy and paste.
                try
                {
                    // Each UTF-16 unit becomes two bytes, so a 3-character result gives 6 bytes
                    // and 8 Base64 characters. Decrypting reverses this, and Cast keeps only whole
                    // chars, so an odd trailing byte is dropped.
                    Output = Encrypt ? Convert.ToBase64String(MemoryMarshal.AsBytes(ElteMex.Encrypt(Input).AsSpan())) : ElteMex.Decrypt(new string(MemoryMarshal.Cast<byte, char>(Convert.FromBase64String(Input))));
                }
                catch (FormatException)
                {
                    // Only a FormatException, such as from text that isn't valid Base64, becomes
                    // this message; it is returned and recorded like any output, and other
                    // exceptions propagate.
                    Output = "Unable to decrypt: the text is not ElteMex ciphertext.";
                }
            }
            // History grows by one entry per call while this flag is on; nothing here trims it.
            if (Configuration.Functional.KeepEncryptionHistory)
            {
                DateTime Now = DateTime.Now;
                // Only the hour, minute and second are kept, with no date.
                History.Add(new Message() { Time = new HMStime() { Hour = Now.Hour, Minute = Now.Minute, Second = Now.Second }, Encrypted = Encrypt, Input = Input, Output = Output });
            }
            return Output;
        }
        // The main window is read in a method of its own, so that Session also runs where WPF cannot load.
        static void UpdateMainWindow()
        {
            if (StartStop.WindowOpened)
            {
                UpdateSession();
            }
        }
        static void UpdateSession()
        {
            // MainWindow stays null until it is first opened, so before then this does nothing.
            WindowMenager.MainWindow?.UpdateSession();
        }
    }
}
