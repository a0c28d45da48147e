/*
 * Makes a resized copy of one source image, given in the constructor, at a caller-chosen size and
 * path. It reports success as a bool rather than throwing.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace raltarex.PassComment
{
    /// <summary>
    /// 图片处理：生成缩略图
    /// </summary>
    public class ImageClass
    {
        /// <summary>
        /// The source path is fixed per instance; each call to GetReducedImage reopens the file.
        /// </summary>
        private readonly string sourcePath;

        public ImageClass(string sourcePath)
        {
            this.sourcePath = sourcePath;
        }

        /// <summary>
        /// 生成指定宽高的缩略图并保存到 targetPath
        /// </summary>
        public bool GetReducedImage(int width, int height, string targetPath)
        {
            try
            {
                // The target folder is created first, so Save does not fail on a missing
                // directory.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(targetPath));
                // The Bitmap constructor stretches the source to exactly width by height, so the
                // aspect ratio is not kept.
                using (Image source = Image.FromFile(sourcePath))
                using (Image thumb = new Bitmap(source, width, height))
                {
                    // A target ending in .png, in any case, is saved as PNG; any other extension
                    // is saved as JPEG.
                    thumb.Save(targetPath, targetPath.ToLower().EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
                }
                return true;
            }
            catch
            {
                // Any exception, such as a missing source file, unreadable image data or an
                // invalid size, gives false.
                return false;
            }
        }
    }
}
