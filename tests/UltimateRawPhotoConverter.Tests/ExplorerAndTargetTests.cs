/*
 * Drives MainForm's wizard with Next through the camera and explorer steps to the target folder
 * step. The checked extensions in the camera tree have to become the explorer's file mask, and
 * only matching files in checked folders, subfolders included, may reach the progress step. The
 * target step has to turn back a blank folder and store a filled one. Each refusal shows up as a
 * message box caught by AnswerMessageBoxes while the wizard stays on the same step.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _explorer.Tree;
using CommonLibrary.Components.Steps;
using UltimateRawPhotoConverter.Classes;
using UltimateRawPhotoConverter.Components;
using Xunit;

namespace UltimateRawPhotoConverter.Tests
{
    public class ExplorerAndTargetTests : ProgramTest
    {
        /// <summary>
        /// The third Next leaves the camera step with its default selection and lands on the
        /// explorer.
        /// </summary>
        private static ucExplorerStep<FileItem> WalkToExplorer(MainForm form)
        {
            Next(form);
            Next(form);
            Next(form);
            return (ucExplorerStep<FileItem>)form.Wizard.CurrentStep;
        }

        [Fact]
        public void NextSearchesTheCheckedFoldersForTheCheckedCamerasFiles()
        {
            Directory.CreateDirectory(Path.Combine(TempFolder, "photos", "sub"));
            Directory.CreateDirectory(Path.Combine(TempFolder, "other"));
            foreach (string name in new[] { "photos/a.cr2", "photos/b.nef", "photos/c.jpg", "photos/sub/d.cr2", "other/e.jpg" })
                File.WriteAllText(Path.Combine(TempFolder, name), "");
            MainForm form = OpenMainForm();
            Next(form);
            Next(form);
            // Only the extensions of the first two cameras, Canon and Nikon, stay checked.
            Node all = (Node)Field<TreeViewAdv>(form.Wizard.CurrentStep, "tvCamera").Root.Children[0].Tag;
            // The first view node's model node sits above the cameras, whose children are the
            // extensions; setting the model nodes' CheckState directly, without clicks, is enough
            // for the mask built on the next Next.
            foreach (Node node in all.Nodes.Skip(2).SelectMany(n => n.Nodes))
                node.CheckState = CheckState.Unchecked;
            Next(form);
            ucExplorerStep<FileItem> explorer = (ucExplorerStep<FileItem>)form.Wizard.CurrentStep;
            Assert.Equal("*.crw|*.cr2|*.cr3|*.nef|*.nrw", explorer.FileMask);

            // With no folder checked, Next shows one message box and does not move on.
            Assert.Single(AnswerMessageBoxes(() => Next(form)));
            Assert.Same(explorer, form.Wizard.CurrentStep);

            // The folder holds only e.jpg, which the mask leaves out.
            WizardTests.CheckInExplorer(explorer, Path.Combine(TempFolder, "other"));
            Assert.Equal(new[] { "No files were found in the checked folders." }, AnswerMessageBoxes(() => Next(form)));
            Assert.Same(explorer, form.Wizard.CurrentStep);

            WizardTests.CheckInExplorer(explorer, Path.Combine(TempFolder, "photos"));
            Next(form);
            Assert.IsType<ucTargetFolderStep>(form.Wizard.CurrentStep);
            string[] expected = { "photos/a.cr2", "photos/b.nef", "photos/sub/d.cr2" };
            // c.jpg is excluded by the mask and d.cr2 is found in the subfolder; the keys are
            // sorted so the comparison does not depend on the order of the search.
            Assert.Equal(expected.Select(n => Path.Combine(TempFolder, n)), Field<ucProgressStep>(form, "progressStep").Files.Keys.OrderBy(k => k));
        }

        [Fact]
        public void TheTargetStepRefusesAnEmptyFolderAndStoresAFilledOne()
        {
            File.WriteAllText(Path.Combine(TempFolder, "a.dng"), "");
            MainForm form = OpenMainForm();
            WizardTests.CheckInExplorer(WalkToExplorer(form), TempFolder);
            Next(form);
            ucTargetFolderStep step = (ucTargetFolderStep)form.Wizard.CurrentStep;
            TextBox folder = Field<TextBox>(step, "tbFolder");

            // A single space counts as no folder: one message box, and the step stays.
            folder.Text = " ";
            Assert.Single(AnswerMessageBoxes(() => Next(form)));
            Assert.Same(step, form.Wizard.CurrentStep);

            folder.Text = Path.Combine(TempFolder, "out");
            Next(form);
            Assert.IsType<ucWhiteBalanceStep>(form.Wizard.CurrentStep);
            // Reading the settings back through Restart shows the folder was stored when the step
            // was left.
            Assert.Equal(folder.Text, Restart<TargetFolderSettings>().TargetFolder);
        }
    }
}
