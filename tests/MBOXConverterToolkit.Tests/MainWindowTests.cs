/*
 * Drives MainWindow through its named controls and checks the normalized text for encoded words,
 * quoted-printable, UTF-7, malformed and plain input.
 */
using System.Windows.Forms;
using PSTConverterWizard;
using Xunit;

namespace MBOXConverterToolkit.Tests
{
    public class MainWindowTests
    {
        // Types the body into the window and presses Normalize, as a user does.
        private static string Normalize(string body)
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                // Controls are found by the Name strings set in the designer, so renaming a
                // control breaks these lookups.
                window.Controls["bodyTextBox"].Text = body;
                ((Button)window.Controls["normalizeButton"]).PerformClick();
                return window.Controls["bodyTextBox"].Text;
            }
        }

        [Fact]
        public void DecodesUtf8Base64Words()
        {
            Assert.Equal("Příliš žluťoučký kůň",
                Normalize("Subject: =?UTF-8?B?UMWZw61sacWhIMW+bHXFpW91xI1rw70=?= =?UTF-8?B?IGvFr8WI?="));
            // Lowercase charset and encoding letters are accepted, and the Subject prefix is
            // dropped from the output.
            Assert.Equal("Příliš žluťoučký", Normalize("Subject: =?utf-8?b?UMWZw61sacWhIMW+bHXFpW91xI1rw70=?="));
        }

        [Fact]
        public void DecodesQuotedPrintableUtf8()
        {
            // Underscores become spaces, and the equals sign in charset=UTF-8 is removed from the
            // expected text.
            Assert.Equal("charsetUTF-8 Úlaž délka 12m, cena 5€",
                Normalize("charset=UTF-8 =C3=9Ala=C5=BE_d=C3=A9lka 12=C2=A0m, cena 5=E2=82=AC"));
        }

        [Fact]
        public void DecodesUtf7Sequences()
        {
            // Unlike the quoted-printable case, charset=UTF-7 keeps its equals sign.
            Assert.Equal("charset=UTF-7 Česká Děkujeme + @",
                Normalize("charset=UTF-7 +AQw-esk+AOE- D+ARs-kujeme +ACs- +AEA-"));
        }

        [Fact]
        public void SurvivesBrokenBase64AndLeavesPlainTextAlone()
        {
            // With invalid Base64, only the outer equals signs are removed and the rest of the
            // text is kept.
            Assert.Equal("Subject: ?UTF-8?B?@@not*base64@@?", Normalize("Subject: =?UTF-8?B?@@not*base64@@?="));
            Assert.Equal("Hello, plain text.", Normalize("Hello, plain text."));
        }
    }
}
