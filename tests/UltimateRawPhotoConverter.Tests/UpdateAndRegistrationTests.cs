using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CommonLibrary.Classes;
using CommonLibrary.Forms;
using Xunit;

namespace UltimateRawPhotoConverter.Tests
{
    public class UpdateAndRegistrationTests : ProgramTest
    {
        /// <summary>
        /// Raises only the build number, keeping major and minor; for example, 2.1.4 with step 5
        /// gives "2.1.9". A two-part version has Build -1, so step 1 then gives build 0.
        /// </summary>
        private static string Newer(int step)
        {
            Version version = new Version(ProgrammInfo.Instance.Version);
            return new Version(version.Major, version.Minor, version.Build + step).ToString(3);
        }

        private static NewVersionForm OpenedUpdateForm()
        {
            // Null while none is open; Single throws if two are open, so an offer made twice fails
            // the test.
            return Application.OpenForms.OfType<NewVersionForm>().SingleOrDefault();
        }

        [Fact]
        public void ANewerVersionOnTheServerOpensTheUpdateFormAndSkipStoresIt()
        {
            string newer = Newer(5);
            // NewestVersions is static and shared with the server, so the finally clears it and
            // later tests see no newer version.
            NewestVersions[ProgrammInfo.Instance.Product] = newer;
            try
            {
                OpenMainForm();
                // The check answers asynchronously, so messages are pumped until the form opens or
                // 20 s pass.
                PumpUntil(() => OpenedUpdateForm() != null);
            }
            finally
            {
                NewestVersions.Clear();
            }
            NewVersionForm form = OpenedUpdateForm();
            Assert.EndsWith(" " + newer, Field<Label>(form, "lblNewVersion").Text);
            Field<Button>(form, "btnSkip").PerformClick();
            // Reloading from the file shows that Skip stored the version rather than only setting
            // it in memory.
            Assert.Equal(newer, Restart<VersionSettings>().SkipVersion);
        }

        [Fact]
        public void OnlyAVersionNewerThanTheProgramAndTheSkippedOneIsOffered()
        {
            VersionSettings.GetSettings().SkipVersion = Newer(2);
            MainForm main = OpenMainForm();
            MethodInfo completed = typeof(MainForm).GetMethod("checkForUpdates_RunWorkerCompleted", BindingFlags.NonPublic | BindingFlags.Instance);
            // None of these may open the form: an empty answer, the program's own version, a
            // version newer than the program but older than the skipped one, and the skipped
            // version itself. Newer(3) exceeds both the program and the skip, so it opens the
            // form.
            foreach (string answer in new[] { "", ProgrammInfo.Instance.Version, Newer(1), Newer(2) })
            {
                // The handler is called with a null sender, the answer as Result, no error and not
                // cancelled.
                completed.Invoke(main, new object[] { null, new RunWorkerCompletedEventArgs(answer, null, false) });
                Assert.Null(OpenedUpdateForm());
            }
            completed.Invoke(main, new object[] { null, new RunWorkerCompletedEventArgs(Newer(3), null, false) });
            Assert.NotNull(OpenedUpdateForm());
        }

        [Fact]
        public void OnlyAKeySignedWithTheProgramsKeyPasses()
        {
            OpenMainForm();
            byte[] text = Encoding.UTF8.GetBytes("user@example.com");
            string otherKey;
            // The key has the expected shape, text, colon, and a Base64 SHA-256 signature of that
            // text, but is signed with a fresh 1024-bit key, so only the signer is wrong.
            using (RSACryptoServiceProvider other = new RSACryptoServiceProvider(1024))
                otherKey = "user@example.com:" + Convert.ToBase64String(other.SignData(text, CryptoConfig.MapNameToOID("SHA256")));

            // Null, empty, a key without a colon, a signature that is not Base64, and a foreign
            // signature must all fail.
            foreach (string key in new[] { null, "", "garbage", "user@example.com:not base64!", otherKey })
                Assert.False(CommonLibrary.Helpers.RSA.Check(key));
            Assert.False(RegistrationSettings.IsRegistered);
        }

        [Fact]
        public void OnlineRegistrationIsRefusedByTheServer()
        {
            OnlineRegistrationForm form = new OnlineRegistrationForm();
            form.Show();
            Field<TextBox>(form, "tbEmail").Text = "user@example.com";
            Field<TextBox>(form, "tbCode").Text = "1234567";
            Button enter = Field<Button>(form, "btnEnterKey");
            // A 7-digit code keeps the button disabled; 8 digits enable it.
            Assert.False(enter.Enabled);
            Field<TextBox>(form, "tbCode").Text = "12345678";
            Assert.True(enter.Enabled);

            // AnswerMessageBoxes closes the modal box from a timer so the click returns; exactly
            // one box with this text is expected.
            Assert.Equal(new[] { "Wrong key!" }, AnswerMessageBoxes(enter.PerformClick));
            Assert.False(RegistrationSettings.IsRegistered);
        }
    }
}
