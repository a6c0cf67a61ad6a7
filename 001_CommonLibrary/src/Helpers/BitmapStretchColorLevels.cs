using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CommonLibrary.Helpers
{
    public static class BitmapStretchColorLevels
    {
        /// <summary>
        /// Returns a new bitmap of the same size in which the red, green and blue levels are each
        /// stretched over 0..255: about blackPercent % of the pixels go to 0 and whitePercent % to
        /// 255 in every channel. The source bitmap is left untouched.
        /// </summary>
        public static Bitmap StretchColorLevel(Bitmap source, double blackPercent, double whitePercent)
        {
            Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
                g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));

            BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            int count = result.Width * result.Height;

            // Bytes 0, 1 and 2 of each pixel are blue, green and red.
            for (int channel = 0; channel < 3; channel++)
            {
                int[] histogram = new int[256];
                for (int y = 0; y < data.Height; y++)
                    for (int x = 0; x < result.Width; x++)
                        histogram[pixels[y * data.Stride + x * 4 + channel]]++;

                int low = Level(histogram, count * blackPercent / 100, 0, 1);
                int high = Level(histogram, count * whitePercent / 100, 255, -1);
                if (high <= low) continue;

                byte[] map = new byte[256];
                for (int i = 0; i < 256; i++)
                    map[i] = (byte)Math.Max(0, Math.Min(255, (i - low) * 255 / (high - low)));
                for (int y = 0; y < data.Height; y++)
                    for (int x = 0; x < result.Width; x++)
                    {
                        int index = y * data.Stride + x * 4 + channel;
                        pixels[index] = map[pixels[index]];
                    }
            }

            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }

        /// <summary>
        /// Walks the histogram from start in direction step and returns the first level at which
        /// more than the given number of pixels lie at or beyond it.
        /// </summary>
        private static int Level(int[] histogram, double pixels, int start, int step)
        {
            int level = start;
            long sum = histogram[level];
            while (sum <= pixels && level + step >= 0 && level + step <= 255)
            {
                level += step;
                sum += histogram[level];
            }
            return level;
        }
    }
}
