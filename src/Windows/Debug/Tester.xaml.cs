/*
 * Debug panel of test actions: it replaces the ElteMex session key, plays an embedded MP3, opens
 * the raw changelog and font test windows, switches the app theme, and shows which check events
 * fire on the cl216 box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using NAudio.Wave;
namespace GalviVik.Windows.Debug
{
    public partial class Tester : Grid
    {
        /// <summary>
        /// Opened once per panel and reused by every play; ReadToEnd rewinds it and restores the
        /// position, so each click reads the whole file.
        /// </summary>
        Stream AudioStream = Assembly.GetCallingAssembly().GetManifestResourceStream("GalviVik.Appearance.miss.mp3");
        public Tester()
        {
            InitializeComponent();
        }
        private void setcl(object sender, RoutedEventArgs e)
        {
            // AES also derives its key from this field, so later AES and ElteMex results change,
            // and text encrypted earlier needs the old key.
            Foundation.Algorithms.ElteMex.key = Converters.StringToBits(Inputedkey.Text);
        }
        private void Audioooo(object sender, RoutedEventArgs e)
        {
            // Copies a stream from its start into an exact-size array, doubling the buffer as
            // needed. For 5,000 bytes: reads fill 4,096, one probe byte shows there is more, and
            // the buffer becomes 8,192 holding 4,097. The next read adds 903, a read returns 0,
            // and the array is trimmed to 5,000.
            static byte[] ReadToEnd(Stream stream)
            {
                long originalPosition = 0;

                if (stream.CanSeek)
                {
                    originalPosition = stream.Position;
                    stream.Position = 0;
                }

                try
                {
                    byte[] readBuffer = new byte[4096];

                    int totalBytesRead = 0;
                    int bytesRead;

                    while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                    {
                        totalBytesRead += bytesRead;

                        // A full buffer may also mean the end of the stream, so one byte is read
                        // to check before doubling.
                        if (totalBytesRead == readBuffer.Length)
                        {
                            int nextByte = stream.ReadByte();
                            if (nextByte != -1)
                            {
                                byte[] temp = new byte[readBuffer.Length * 2];
                                Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                                Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                                readBuffer = temp;
                                totalBytesRead++;
                            }
                        }
                    }

                    byte[] buffer = readBuffer;
                    if (readBuffer.Length != totalBytesRead)
                    {
                        buffer = new byte[totalBytesRead];
                        Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                    }
                    return buffer;
                }
                finally
                {
                    if (stream.CanSeek)
                    {
                        stream.Position = originalPosition;
                    }
                }
            }

            // Decodes from an in-memory copy, so playback never moves the shared resource stream.
            var reader = new Mp3FileReader(new MemoryStream(ReadToEnd(AudioStream)));

            var wo = new WaveOutEvent();
            // Each click makes its own player, so sounds can overlap, and each one frees its
            // output and reader when playback stops.
            wo.PlaybackStopped += (s, a) => { wo.Dispose(); reader.Dispose(); };
            wo.Init(reader);
            wo.Play();
        }

        private void rc_Click(object sender, RoutedEventArgs e)
        {
            new Content.RawChangelog().Show();
        }

        private void FAA_Click(object sender, RoutedEventArgs e)
        {
            new Content.FontsAA().Show();
        }

        private void Act1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Act2_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Act3_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Act4_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Act5_Click(object sender, RoutedEventArgs e)
        {

        }

        private void DarkCl(object sender, RoutedEventArgs e)
        {
            Configuration.ChangeTheme("Dark", true);
        }

        private void LightCl(object sender, RoutedEventArgs e)
        {
            Configuration.ChangeTheme("Light", true);
        }

        private void cl216_Check(object sender, RoutedEventArgs e)
        {
            // Setting IsChecked raises Checked or Unchecked only when the value actually changes,
            // so a repeated call shows no message.
            cl216.IsChecked = true;
        }

        private void cl216_Uncheck(object sender, RoutedEventArgs e)
        {
            cl216.IsChecked = false;
        }

        private void cl216_Checked(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("cl216_Checked");
        }

        private void cl216_Unchecked(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("cl216_Unchecked");
        }
    }
}
