/*
 * Checks that the settings dialog built from the wizard's SettingsPages writes every page on OK,
 * leaves stored values alone on Cancel, and that the white balance step then shows the saved black
 * level. Private controls are reached by field name through Field, and Restart reloads Settings
 * from its file so each assertion sees what was saved rather than the copy in memory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLibrary.Components.Settings;
using CommonLibrary.Forms;
using UltimateRawPhotoConverter.Components;
using Xunit;

namespace UltimateRawPhotoConverter.Tests
{
    public class SettingsDialogTests : ProgramTest
    {
        /// <summary>
        /// The dialog the wizard's Settings button opens, with the pages MainForm hands it.
        /// </summary>
        private static SettingsForm OpenDialog(MainForm form, out NumericUpDown threads, out NumericUpDown black)
        {
            SettingsForm dialog = new SettingsForm(form.Wizard.SettingsPages);
            dialog.Show();
            List<IBaseSettingsControl> pages = Field<List<IBaseSettingsControl>>(dialog, "pages");
            // Page order is fixed here because the two lookups below pick the pages by index:
            // saturation first, threads second.
            Assert.Equal(new[] { "Pixels saturation", "Conversion threads" }, pages.Select(p => p.Title));
            threads = Field<NumericUpDown>(pages[1], "nuThreads");
            black = Field<NumericUpDown>(pages[0], "udMin");
            return dialog;
        }

        [Fact]
        public void OkStoresEveryPageAndCancelKeepsTheStoredValues()
        {
            MainForm form = OpenMainForm();
            NumericUpDown threads, black;
            SettingsForm dialog = OpenDialog(form, out threads, out black);
            threads.Value = 3;
            black.Value = 2;
            Field<Button>(dialog, "btnOk").PerformClick();
            Assert.Equal(3, Restart<Settings>().ConverterThreads);
            Assert.Equal(2, Settings.GetSettings().PixelsSaturatedToBlack);

            dialog = OpenDialog(form, out threads, out black);
            // The reopened dialog must start from the stored 3.
            Assert.Equal(3, threads.Value);
            threads.Value = 5;
            Field<Button>(dialog, "btnCancel").PerformClick();
            // After Cancel the value 5 must not reach the file, so a fresh load still gives 3.
            Assert.Equal(3, Restart<Settings>().ConverterThreads);

            ucWhiteBalanceStep step = Field<ucWhiteBalanceStep>(form, "whitebalanceStep");
            step.ShowStep();
            // The black level of 2 saved through the dialog must appear in the white balance
            // step's own control.
            Assert.Equal(2, Field<NumericUpDown>(Field<ucColorBalanceSettings>(step, "colorBalance"), "udMin").Value);
        }
    }
}
