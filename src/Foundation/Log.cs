/*
 * Keeps a process-wide, in-memory list of timestamped log messages. Callers go through
 * TryAddMessage, which records only while debug logging is on. Each recorded message can also show
 * a message box and push a refresh to the debug suite.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace GalviVik
{
    public static class LogMessage
    {
        public static class MessageTypes
        {
            public const byte RESERVED1 = 0;
            public const byte DMI_LAUNCH = 1;
            public const byte DMI_RESERVED = 4;
            public const byte DI_WARNING = 5;
            public const byte GMI_FUNCTION = 6;
            public const byte GMI_REFRESHING = 7;
            public const byte GMI_COMPLETE = 8;
            public const byte SCMI_REPEATING = 9;
        }
    }
    public static class Lang__LogMessageType
    {
        public const byte Opening = 10;
        public const byte Closing = 14;
    }
    public static class Log
    {
        public class Message
        {
            public DateTime Time;
            public byte Type;
            public string Text;
            public override string ToString()
            {
                // Type is printed as its number, e.g. 14:03:07.250 - 8 - Session cleared.
                return Time.ToString("HH:mm:ss.fff") + " - " + Type + " - " + Text;
            }
        }
        public static List<Message> Messages = new List<Message>();
        /// <summary>
        /// Type defaults to 0; AddMessage skips the Logging check and always records.
        /// </summary>
        public static void TryAddMessage(string Text, byte Type = default)
        {
            if (Configuration.Debug.Logging)
            {
                AddMessage(Text, Type);
            }
        }
        public static void AddMessage(string Text, byte Type)
        {
            Message Message = new Message() { Time = DateTime.Now, Type = Type, Text = Text };
            Messages.Add(Message);
            // With this flag on, every message blocks its caller in a modal box until it is
            // dismissed.
            if (Configuration.Flags.NotifyAboutEvetyLogMessage)
            {
                Notify(Message);
            }
            // Both the setting and a shown window are required before the debug suite is
            // refreshed.
            if (Configuration.Debug.LogAutoupdate && StartStop.WindowOpened)
            {
                UpdateDebugSuite();
            }
        }
        public static void Clear()
        {
            Messages.Clear();
        }
        static void Notify(Message Message)
        {
            MessageBox.Show(Message.ToString(), "GalviVik Log");
        }
        // The debug suite is read in a method of its own, so that Log also runs where WPF cannot load.
        static void UpdateDebugSuite()
        {
            // InvokeAsync queues the refresh on the suite's own dispatcher without waiting, and
            // the lambda reads the field again when it runs, so a window uncached in between is
            // skipped.
            WindowMenager.DebugSuite?.Dispatcher.InvokeAsync(() => WindowMenager.DebugSuite?.Log_Update());
        }
    }
}
