/*
 * Drives the wizard through MainForm from Welcome to Finish with a generated DNG, checks how
 * camera tree checks spread to extensions and parents and which mask they build, reads the shipped
 * camera list, and checks that Log writes reach the day's file under concurrent calls. Navigation
 * clicks the wizard buttons and pumps messages. Conversion and logging are awaited with PumpUntil,
 * which polls a condition until a timeout, so a slow run fails on the assertion that follows
 * rather than hanging.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using _explorer.Tree;
using CommonLibrary.Components.Steps;
using UltimateRawPhotoConverter.Classes;
using UltimateRawPhotoConverter.Components;
using Xunit;

namespace UltimateRawPhotoConverter.Tests
{
    public class WizardTests : ProgramTest
    {
        [Fact]
        public void TheWizardWalksFromWelcomeToFinishAndConvertsTheCheckedPhotos()
        {
            WriteDng(Path.Combine(TempFolder, "photo.dng"), 60, 40);
            string output = Path.Combine(TempFolder, "out");
            Settings.GetSettings().UseReSize = false;
            Settings.GetSettings().Border = 0;
            MainForm form = OpenMainForm();

            // The first step offers no Back button.
            Assert.IsType<ucWelcomeStep>(form.Wizard.CurrentStep);
            Assert.False(form.Wizard.wizardControl.btnBack.Visible);
            Next(form);
            Assert.IsType<ucRegistrationStep>(form.Wizard.CurrentStep);
            Back(form);
            Assert.IsType<ucWelcomeStep>(form.Wizard.CurrentStep);
            Next(form);
            // Two clicks pass Welcome and Registration to reach the camera types.
            Next(form);
            Assert.IsType<ucCameraTypesStep>(form.Wizard.CurrentStep);
            Next(form);
            ucExplorerStep<FileItem> explorer = (ucExplorerStep<FileItem>)form.Wizard.CurrentStep;
            CheckInExplorer(explorer, TempFolder);
            Next(form);
            Assert.IsType<ucTargetFolderStep>(form.Wizard.CurrentStep);
            // The target folder does not exist yet; the conversion must produce it along with
            // photo.jpg.
            Field<TextBox>(form.Wizard.CurrentStep, "tbFolder").Text = output;
            Next(form);
            Assert.IsType<ucWhiteBalanceStep>(form.Wizard.CurrentStep);
            Next(form);
            Assert.IsType<ucPhotoResizeStep>(form.Wizard.CurrentStep);
            Next(form);
            ucProgressStep progress = (ucProgressStep)form.Wizard.CurrentStep;
            // Next is enabled again when conversion ends, so this is the wait for the single
            // file's status.
            PumpUntil(() => form.Wizard.wizardControl.btnNext.Enabled);
            Assert.Equal(FileItemStatus.Completed, progress.Files.Values.Single().Status);
            Next(form);

            ucFinishStep finish = (ucFinishStep)form.Wizard.CurrentStep;
            Assert.Equal(output, finish.TargetFolder);
            // On the last step the Next button serves as Finish.
            Assert.Equal("&Finish", form.Wizard.wizardControl.btnNext.Text);
            using (Bitmap jpeg = new Bitmap(Path.Combine(output, "photo.jpg")))
                Assert.Equal(new Size(60, 40), jpeg.Size);
            Field<Button>(finish, "btnConvertMore").PerformClick();
            // Convert more starts the wizard over at Welcome.
            Assert.IsType<ucWelcomeStep>(form.Wizard.CurrentStep);
        }

        /// <summary>
        /// Opens the explorer's tree from the file system root down to the folder and checks it.
        /// </summary>
        internal static void CheckInExplorer(ucExplorerStep<FileItem> explorer, string folder)
        {
            TreeNodeCollection nodes = Field<TreeView>(explorer, "tvExplorer").Nodes;
            // The tree is walked from the node tagged "/" by the parts of the path split on '/';
            // for "/tmp/urpc-1a" the parts are "tmp" and "urpc-1a". Single throws if a level has
            // no matching node or more than one.
            TreeNode node = nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "/");
            foreach (string part in folder.Trim('/').Split('/'))
            {
                // Each node is expanded before its children are matched by text.
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
            }
            node.Checked = true;
        }

        [Fact]
        public void CameraChecksSpreadToExtensionsAndParentsAndBuildTheMask()
        {
            MainForm form = OpenMainForm();
            Next(form);
            Next(form);
            ucCameraTypesStep step = (ucCameraTypesStep)form.Wizard.CurrentStep;
            TreeViewAdv tree = Field<TreeViewAdv>(step, "tvCamera");
            // The first root row holds the All node; Canon is expected as its first child.
            Node all = (Node)tree.Root.Children[0].Tag;
            Node canon = all.Nodes[0];
            Assert.Equal("Canon", canon.Text);

            // Rows: All, Canon, *.crw, *.cr2, *.cr3, Nikon...; check boxes follow a 16-pixel glyph per level.
            Click(tree, 20, 0);
            Assert.Equal(CheckState.Unchecked, all.CheckState);
            Assert.True(all.Nodes.SelectMany(n => n.Nodes).All(n => n.CheckState == CheckState.Unchecked));
            Assert.False(form.Wizard.wizardControl.btnNext.Enabled);
            Assert.Equal("*.*", step.GetExtensions());

            // At level n the check box starts at 16 + 16n (All 20, Nikon 36, *.cr2 52), so 24
            // falls on Canon's glyph rather than its box. That is how the rows listed above come
            // to hold Canon's extensions.
            Click(tree, 24, 1);
            Click(tree, 52, 3);
            Assert.Equal(CheckState.Checked, canon.Nodes[1].CheckState);
            // One checked extension of three leaves Canon partly checked, and All follows.
            Assert.Equal(CheckState.Indeterminate, canon.CheckState);
            Assert.Equal(CheckState.Indeterminate, all.CheckState);
            Assert.True(form.Wizard.wizardControl.btnNext.Enabled);

            Click(tree, 36, 5);
            Assert.True(all.Nodes[1].Nodes.All(n => n.CheckState == CheckState.Checked));
            // The mask joins the checked extensions with '|' in tree order: Canon's cr2, then both
            // Nikon extensions.
            Assert.Equal("*.cr2|*.nef|*.nrw", step.GetExtensions());
        }

        private static void Click(TreeViewAdv tree, int x, int row)
        {
            MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // OnMouseClick is protected, so it is invoked through reflection. y lands 10 px into
            // the given row.
            click.Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, row * tree.RowHeight + 10, 0) });
        }

        [Fact]
        public void CamerasReadsEveryCameraOfTheShippedFile()
        {
            string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "cameras.xml"));
            Cameras cameras = new Cameras();
            // Splitting on "<camera " gives one piece more than the number of camera elements, so
            // every element must appear in Cameras.
            Assert.Equal(xml.Split(new[] { "<camera " }, StringSplitOptions.None).Length - 1, cameras.cameras.Count);
            Assert.Equal(new[] { "nef", "nrw" }, cameras.cameras.Single(c => c.Title == "nikon").Extensions);
        }

        [Fact]
        public void LogWriteAppendsToTheDaysFile()
        {
            string marker = "marker " + Guid.NewGuid();
            Log.Write(marker);
            // The first message must reach the file within 5 s.
            PumpUntil(() => ReadLog().Contains(marker), 5000);
            Assert.Contains(marker, ReadLog());

            // Messages that two threads write with pauses of up to 1 ms, so that many come while the
            // writer is draining or just stopping, all reach the file, the last ones too.
            string[] markers = Enumerable.Range(0, 2000).Select(i => marker + " " + i + ";").ToArray();
            Parallel.For(0, markers.Length, new ParallelOptions { MaxDegreeOfParallelism = 2 }, i =>
            {
                Stopwatch pause = Stopwatch.StartNew();
                // Busy wait of 0 to 0.99 ms, since Thread.Sleep cannot pause for less than 1 ms;
                // for example, i = 15 gives 105 % 100 = 5, so 0.05 ms.
                while (pause.Elapsed.TotalMilliseconds < i * 7 % 100 / 100.0) { }
                Log.Write(markers[i]);
            });
            // A marker counts as written only if some log line equals it exactly once the
            // "\tMessage: " prefix is removed and the line is trimmed.
            Func<string[]> unwritten = () => markers.Except(ReadLog().Split('\n').Select(l => l.Replace("\tMessage: ", "").Trim())).ToArray();
            // The test waits up to 10 s for the last markers, which may still be queued when the
            // loop ends.
            PumpUntil(() => unwritten().Length == 0, 10000);
            Assert.Empty(unwritten());
        }
    }
}
