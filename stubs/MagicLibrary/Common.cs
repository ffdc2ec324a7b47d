// Stand-in for Crownwood.Magic.Common of the Crownwood Magic library (outside code no registry
// serves), written from its callers in melretix: MainForm, FrameWithTabbedViews, TabbedGroups and
// IconImageAttribute.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Crownwood.Magic.Common
{
    /// <summary>Drawing style of the docking windows and tab controls.</summary>
    public enum VisualStyle
    {
        IDE,
        Plain
    }

    public static class ResourceHelper
    {
        /// <summary>Cuts a bitmap strip embedded in the assembly of assemblyType into an image list of
        /// imageSize images; the colour of the pixel at transparentPixel becomes transparent. The
        /// resource is looked up by its full name, then by a name relative to assemblyType's
        /// namespace.</summary>
        public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
        {
            Stream stream = assemblyType.Assembly.GetManifestResourceStream(imageName)
                ?? assemblyType.Assembly.GetManifestResourceStream(assemblyType, imageName);
            if (stream == null)
                throw new ArgumentException("No embedded resource " + imageName + " in " + assemblyType.Assembly.FullName);
            Bitmap strip;
            // A copy, since a bitmap read from a stream needs the stream for its lifetime; the image
            // list keeps the copy.
            using (stream)
            using (Bitmap read = new Bitmap(stream))
                strip = new Bitmap(read);
            ImageList images = new ImageList();
            images.ImageSize = imageSize;
            images.TransparentColor = strip.GetPixel(transparentPixel.X, transparentPixel.Y);
            images.Images.AddStrip(strip);
            return images;
        }
    }
}
