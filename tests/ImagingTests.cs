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

        [Fact]
        public void MitchellFilterSpreadsAPointOntoItsNeighbours()
        {
            ushort[][,] image = { new ushort[5, 5] };
            image[0][2, 2] = 900;
            ResamplingService service = new ResamplingService { Filter = ResamplingFilters.Mitchell };
            ushort[][,] output = service.Resample(image, 5, 5);
            // B = C = 1/3: weight 8/9 at the pixel itself and 1/18 one pixel away, so 900 * 8/9 * 8/9
            // in the middle and 900 * 1/18 * 8/9 = 44.4 beside it, each pass truncating
            Assert.Equal(711, output[0][2, 2]);
            Assert.InRange(output[0][1, 2], 43, 44);
            Assert.InRange(output[0][2, 3], 43, 44);
        }
    }
}
