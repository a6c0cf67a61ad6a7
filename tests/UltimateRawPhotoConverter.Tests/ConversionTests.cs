/*
 * Runs the progress step's conversion on files written by WriteDng inside an open MainForm and
 * checks the results. It covers output JPEG sizes for absolute and percentage resizing with a
 * border, and what a file that can't be read leaves behind. It also covers the limit on files
 * converting at once taken from Settings.ConverterThreads, and the colour level stretch on its
 * own. Each test changes the shared objects returned by Settings.GetSettings before converting,
 * and the constructor points the target folder at an out folder under TempFolder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using CommonLibrary.Components.Steps;
using CommonLibrary.Helpers;
using UltimateRawPhotoConverter.Classes;
using UltimateRawPhotoConverter.Components;
using Xunit;

namespace UltimateRawPhotoConverter.Tests
{
    public class ConversionTests : ProgramTest
    {
        private readonly MainForm form = OpenMainForm();
        private readonly string output;

        public ConversionTests()
        {
            output = Path.Combine(TempFolder, "out");
            // Every conversion in this class writes here, and both OutputSize and the LastFolder
            // assert read from this path.
            TargetFolderSettings.GetSettings().TargetFolder = output;
        }

        /// <summary>
        /// Hands the files to the progress step, as MainForm does after the explorer step, and
        /// enters it; returns the step once every file is done.
        /// </summary>
        private ucProgressStep Convert(params string[] names)
        {
            ucProgressStep progress = Field<ucProgressStep>(form, "progressStep");
            // Keys are full paths and Name keeps the .dng extension; the tests look results up by
            // these keys and expect a .jpg with the same base name in the output folder.
            progress.Files = names.ToDictionary(n => Path.Combine(TempFolder, n), n => new FileItem { Name = n, Path = TempFolder, Extension = ".dng" });
            progress.ShowStep();
            // Both end states count, so a file that fails does not keep the wait from ending.
            PumpUntil(() => progress.Files.Values.All(f => f.Status == FileItemStatus.Completed || f.Status == FileItemStatus.Error));
            return progress;
        }

        private Size OutputSize(string name)
        {
            using (Bitmap jpeg = new Bitmap(Path.Combine(output, name)))
                return jpeg.Size;
        }

        [Fact]
        public void PhotosAreResizedFramedAndWrittenAsJpegAndACorruptFileFails()
        {
            WriteDng(Path.Combine(TempFolder, "big.dng"), 300, 200);
            WriteDng(Path.Combine(TempFolder, "small.dng"), 60, 40);
            File.WriteAllText(Path.Combine(TempFolder, "broken.dng"), "not a photo");
            Settings settings = Settings.GetSettings();
            settings.UseReSize = true;
            settings.AbsoluteSize = true;
            // 300x200 scaled so its longer side is 100 gives 100x67 (66.7 rounded), and a 5-pixel
            // border on each side adds 10 to both: 110x77. The 60x40 photo is already under
            // MaxSize and keeps its size, so it comes out 70x50.
            settings.MaxSize = 100;
            settings.Border = 5;

            ucProgressStep progress = Convert("big.dng", "small.dng", "broken.dng");
            Assert.Equal(new Size(110, 77), OutputSize("big.jpg"));
            Assert.Equal(new Size(70, 50), OutputSize("small.jpg"));
            Assert.Equal(output, progress.LastFolder);
            Assert.NotNull(progress.Files[Path.Combine(TempFolder, "big.dng")].Preview);
            FileItem broken = progress.Files[Path.Combine(TempFolder, "broken.dng")];
            // The failed file is marked by image index 1 and an error text naming it, and no JPEG
            // may be left for it.
            Assert.Equal(1, broken.ImgIndex);
            Assert.Contains("broken.dng", broken.Error);
            Assert.False(File.Exists(Path.Combine(output, "broken.jpg")));
            // The log may be written after the status changes, so this waits up to 5000 ms; the
            // assert below fails if the text never arrives.
            PumpUntil(() => ReadLog().Contains(broken.Error), 5000);
            Assert.Contains(broken.Error, ReadLog());

            // Resizing stays on and the border stays 5: 50 percent of 300x200 is 150x100, plus 10
            // gives 160x110, written over the earlier big.jpg.
            settings.AbsoluteSize = false;
            settings.Percentage = 50;
            Convert("big.dng");
            Assert.Equal(new Size(160, 110), OutputSize("big.jpg"));
        }

        [Fact]
        public void NoMoreFilesConvertAtOnceThanTheStoredThreadCount()
        {
            string[] names = Enumerable.Range(0, 6).Select(i => i + ".dng").ToArray();
            foreach (string name in names)
                WriteDng(Path.Combine(TempFolder, name), 400, 300);
            Settings.GetSettings().UseReSize = false;
            // With six files and two threads, most has to reach exactly 2, which shows both the
            // limit and that two files really converted together.
            Settings.GetSettings().ConverterThreads = 2;

            // A file still in progress on a second look was in progress all the time between both
            // looks, so the files counted were converting at the same moment.
            int most = 0;
            ucProgressStep progress = Field<ucProgressStep>(form, "progressStep");
            Thread watcher = new Thread(() =>
            {
                // Files is read again on every pass because Convert assigns a new dictionary after
                // this thread has started; until then the empty dictionary keeps the loop running.
                while (progress.Files.Count == 0 || progress.Files.Values.Any(f => f.Status != FileItemStatus.Completed))
                {
                    List<FileItem> converting = progress.Files.Values.Where(f => f.Status == FileItemStatus.Progress).ToList();
                    most = System.Math.Max(most, converting.Count(f => f.Status == FileItemStatus.Progress));
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            Convert(names);
            // The loop only ends once every file is Completed, so the wait is capped at 20000 ms.
            watcher.Join(20000);
            Assert.Equal(2, most);
        }

        [Fact]
        public void StretchColorLevelSpreadsALowContrastImageOverTheFullRange()
        {
            using (Bitmap source = new Bitmap(100, 1))
            {
                for (int x = 0; x < 100; x++)
                    source.SetPixel(x, 0, Color.FromArgb(100 + x / 2, 120 + x / 4, 100 + x / 2));
                // R and B run from 100 to 149 and G from 120 to 144, and 0.5 and 1 are the black
                // and white percentages Settings uses by default. The stretch must spread each
                // channel over 0 to 255, keep the left-to-right order of the red values and leave
                // the source bitmap unchanged.
                using (Bitmap result = BitmapStretchColorLevels.StretchColorLevel(source, 0.5, 1))
                {
                    List<Color> pixels = Enumerable.Range(0, 100).Select(x => result.GetPixel(x, 0)).ToList();
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { pixels.Min(c => c.R), pixels.Min(c => c.G), pixels.Min(c => c.B) }.Select(v => (int)v));
                    Assert.Equal(new[] { 255, 255, 255 }, new[] { pixels.Max(c => c.R), pixels.Max(c => c.G), pixels.Max(c => c.B) }.Select(v => (int)v));
                    Assert.True(pixels.Zip(pixels.Skip(1), (a, b) => a.R <= b.R).All(ordered => ordered));
                }
                Assert.Equal(Color.FromArgb(100, 120, 100), source.GetPixel(0, 0));
            }
        }
    }
}
