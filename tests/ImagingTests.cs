using System.Drawing;
using System.Drawing.Drawing2D;
using melretix.Drawing.Imaging;
using Xunit;

namespace Tests
{
    public class ImagingTests
    {
        [Fact]
        public void DownsizeFitsTheWholeImageAndCentresItOnWhite()
        {
            using (Bitmap view = new Bitmap(200, 100))
            {
                view.SetResolution(96, 96); // a new Bitmap has 96 dpi on .NET, 0 on Mono
                using (Graphics g = Graphics.FromImage(view))
                    g.Clear(Color.Red);
                Bitmap thumbnail = (Bitmap)ResamplingService.FixedGDIDownsize(view, 64, 64, InterpolationMode.HighQualityBicubic);
                Assert.Equal(new Size(64, 64), thumbnail.Size);
                // 200x100 scaled by 0.32 is 64x32, placed at y 16
                Assert.Equal(Color.White.ToArgb(), thumbnail.GetPixel(32, 8).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), thumbnail.GetPixel(32, 32).ToArgb());
                Assert.Equal(Color.White.ToArgb(), thumbnail.GetPixel(32, 56).ToArgb());
            }
        }
    }
}
