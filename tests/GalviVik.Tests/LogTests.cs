/*
 * Checks that TryAddMessage records only while Configuration.Debug.Logging is on, that AddMessage
 * records either way, and that Clear empties Log.Messages.
 */
using Xunit;

namespace GalviVik.Tests
{
    public class LogTests
    {
        [Fact]
        public void TryAddMessageFollowsLoggingAndAddMessageDoesNot()
        {
            Log.Clear();
            Configuration.Debug.Logging = false;
            Log.TryAddMessage("Not recorded", LogMessage.MessageTypes.DI_WARNING);
            Log.AddMessage("Always recorded", LogMessage.MessageTypes.RESERVED1);
            Configuration.Debug.Logging = true;
            // A plain int is accepted as the type, and the message's text form ends with " - 10 -
            // " followed by the text.
            Log.TryAddMessage("Recorded", 10);

            Assert.Equal(new[] { "Always recorded", "Recorded" }, Log.Messages.ConvertAll(Message => Message.Text));
            Assert.EndsWith(" - 10 - Recorded", Log.Messages[1].ToString());
            Log.Clear();
            Assert.Empty(Log.Messages);
        }
    }
}
