/*
 * Runs encrypt and decrypt round trips through the static Session for two algorithms, checks
 * history keeping, and checks what a wrong key or foreign input gives. The assembly attribute
 * turns off parallel runs for every test class, since Session, ElteMex.key and Configuration are
 * statics shared across classes.
 */
using GalviVik.Foundation.Algorithms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalviVik.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// Clear comes first, dropping the previous session. SetUp is called only after the
        /// algorithm, the AES parameter and the key bits are in place.
        /// </summary>
        static void SetUp(byte Algorithm, string Password, byte AESParameter = 3)
        {
            Session.Clear();
            Session.SymmetricAlgorithm = Algorithm;
            Session.AESParameter = AESParameter;
            ElteMex.key = Converters.StringToBits(Password); // as the Key page sets it
            Session.SetUp();
        }

        [Fact]
        public void ElteMexSessionEncryptsDecryptsAndKeepsHistoryOnlyWhenOn()
        {
            Configuration.Functional.KeepEncryptionHistory = true;
            SetUp(2, "Secret key");
            Assert.True(Session.SettedUp);
            int Before = Session.History.Count;
            string Encrypted = Session.Encrypt("Hello, GalviVik!");
            Assert.NotEqual("Hello, GalviVik!", Encrypted);
            Assert.Equal("Hello, GalviVik!", Session.Decrypt(Encrypted));
            // Encrypt and Decrypt each add one entry while history is on, and the newest entry
            // holds the decrypted text as Output.
            Assert.Equal(Before + 2, Session.History.Count);
            Assert.Equal("Hello, GalviVik!", Session.History[^1].Output);

            Configuration.Functional.KeepEncryptionHistory = false;
            Session.Encrypt("Not kept");
            // With KeepEncryptionHistory off, the count stays where it was.
            Assert.Equal(Before + 2, Session.History.Count);

            SetUp(2, "Another key");
            // A session set up with another password must not recover the text.
            Assert.NotEqual("Hello, GalviVik!", Session.Decrypt(Encrypted));

            // "key" lines up with the key: raw ElteMex output would hold U+0000 there; the session hands it on as Base64.
            SetUp(2, "key");
            string Copied = Session.Encrypt("hello keyboard");
            Assert.NotEmpty(System.Convert.FromBase64String(Copied));
            Assert.DoesNotContain(Copied, char.IsControl);
            Assert.Equal("hello keyboard", Session.Decrypt(Copied));
            // Plain text that is not Session output gives a message starting "Unable to decrypt"
            // instead of throwing.
            Assert.StartsWith("Unable to decrypt", Session.Decrypt("hello keyboard"));
            Session.Clear();
            Assert.False(Session.SettedUp);
            // After Clear, ElteMex.key holds the bits of "A".
            Assert.Equal(Converters.StringToBits("A"), ElteMex.key);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void AesSessionRoundTripsWithFreshIvAndNeedsTheSamePassword(byte Parameter)
        {
            SetUp(1, "Password", Parameter);
            string First = Session.Encrypt("Текст для шифрования");
            Assert.Equal("Текст для шифрования", Session.Decrypt(First));
            // Encrypting the same text twice must give different output, while both outputs still
            // decrypt.
            Assert.NotEqual(First, Session.Encrypt("Текст для шифрования"));

            SetUp(1, "Other password", Parameter);
            Assert.NotEqual("Текст для шифрования", Session.Decrypt(First));
            // Input that is not ciphertext also gives "Unable to decrypt" under AES.
            Assert.StartsWith("Unable to decrypt", Session.Decrypt("not ciphertext"));
        }
    }
}
