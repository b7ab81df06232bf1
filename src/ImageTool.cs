using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

/// <summary>Photo conversion for the Pro2k terminals.</summary>
public static class ImageTool
{
    /// <summary>
    /// Re-encodes a photo as JPEG of at most maxSize bytes, scaled down to fit width x height (keepRatio true keeps
    /// the aspect ratio, false stretches it to exactly width x height; a photo within the box is not enlarged when
    /// the ratio is kept). The JPEG quality drops by 5 from 100 until the size fits.
    /// </summary>
    public static byte[] ConvertImage(byte[] bImage, int width, int height, int maxSize, bool keepRatio)
    {
        using (Image orgImage = Image.FromStream(new MemoryStream(bImage)))
        {
            int newWidth = width;
            int newHeight = height;
            if (keepRatio)
            {
                float scale = 1;
                if (orgImage.Width > width || orgImage.Height > height)
                {
                    float scaleW = (float)width / orgImage.Width;
                    float scaleH = (float)height / orgImage.Height;
                    scale = scaleW > scaleH ? scaleH : scaleW;
                }
                newWidth = (int)(orgImage.Width * scale);
                newHeight = (int)(orgImage.Height * scale);
            }
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (Bitmap dest = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(dest))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(orgImage, new Rectangle(0, 0, newWidth, newHeight));
                }
                for (long quality = 100; ; quality -= 5)
                {
                    using (EncoderParameters ep = new EncoderParameters(1))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ep.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                        dest.Save(ms, jpeg, ep);
                        if (ms.Length <= maxSize || quality <= 5)
                        {
                            return ms.ToArray();
                        }
                    }
                }
            }
        }
    }
}
