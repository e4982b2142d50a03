/*
 * Handles an image posted as NewFile by an editor upload dialog. It checks the extension against
 * the installed image decoders and picks a free name under UserFilesDirectory by appending (1),
 * (2) and so on. It then saves the file as-is or, when the form asks, as a thumbnail and/or with a
 * watermark. Each outcome that is reported goes through SendResults, which replaces the response
 * with a script calling window.parent.OnUploadCompleted and ends the request. MakeThumbnail
 * provides the scaling and the encoder-selecting save used on the thumbnail path.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Text;

namespace NewControl
{
	public class Uploader : FileWorkerBase
	{
		/// <summary>
		/// The main method.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			HttpPostedFile oFile = Request.Files["NewFile"] ;

			// SendResults calls Response.End, which stops the request here, so the code below
			// never runs with a missing or empty file.
			if ( oFile == null || oFile.ContentLength == 0 )
				SendResults( 202 ) ;
            string sFilePath;

            int iErrorNumber = 0;
            string sFileUrl = "";
            // GetFileName drops any directory part the client sent, keeping only the bare name.
            string sFileName = Path.GetFileName(oFile.FileName);
            // Only extensions that an installed decoder claims are accepted; anything else is
            // answered with 202.
            if (!IsImageExtension(sFileName))
                SendResults(202);
            int counter = 0;

            // Loops until the name is free: with photo.jpg and photo(1).jpg already present it
            // settles on photo(2).jpg. Any rename sets 201, which is sent to the callback along
            // with the final name.
            while (true)
            {
                sFilePath = Path.Combine(UserFilesDirectory, sFileName);

                if (File.Exists(sFilePath))
                {
                    counter++;
                    sFileName =
                        Path.GetFileNameWithoutExtension(oFile.FileName) +
                        "(" + counter + ")" + Path.GetExtension(oFile.FileName);

                    iErrorNumber = 201;
                }
                else
                {
                    break;
                }

            }

            // The upload is decoded before the save mode is chosen, even when the original bytes
            // are then saved unchanged, so a file that is not a readable image throws here.
            Bitmap image = new Bitmap(oFile.InputStream);
            string isthuman = Request.Form["IsThumbnail"];
            // Any IsThumbnail field, whatever its value, selects the thumbnail path; without it
            // the uploaded bytes are saved as they came.
            if (isthuman == null)
            {
                oFile.SaveAs(sFilePath);
            }
            else
            {
                //缩略图宽高
                int thumbnailwidth = 100;
                int thumbnailheight = 100;
                // Parse errors are swallowed and the defaults remain; because width is parsed
                // first, a valid ThumbWidth of 160 with a bad ThumbHeight gives 160 by 100.
                try
                {
                    thumbnailwidth = int.Parse(Request.Form["ThumbWidth"]);
                    thumbnailheight = int.Parse(Request.Form["ThumbHeight"]);
                }
                catch
                {

                }
                //======缩略图功能
                string thumbmode = Request.Form["ThumbMode"];
                // A ThumbMode other than Max or Full keeps the full-size image, which is then
                // saved re-encoded rather than copied.
                Bitmap thumb = image;
                switch (thumbmode)
                {
                    case "Max":
                        thumb = MakeThumbnail.Thumbnail(image, new Size(thumbnailwidth, thumbnailheight), MakeThumbnail.ThumbMode.Max, ContentAlignment.MiddleCenter);
                        break;
                    case "Full":
                        thumb = MakeThumbnail.Thumbnail(image, new Size(thumbnailwidth, thumbnailheight), MakeThumbnail.ThumbMode.Full, ContentAlignment.MiddleCenter);
                        break;
                }
                // Without a watermark the thumbnail is saved now at quality 99; with one, the
                // thumbnail becomes the image that the watermark step receives.
                if (Request.Form["IsWatermark"] == null)
                {
                    MakeThumbnail.SaveIamge(thumb, 99, sFilePath);
                }
                else
                    image = thumb;
            }
            //===水印功能
            if (Request.Form["IsWatermark"] != null)

            { 
                //------,水印文字信息参数
                string W_fontText = Request.Form["W_fontText"].ToString();
                // These fields, and W_fontText above, must all be present, because ToString and
                // int.Parse throw on a missing value.
                string W_font = Request.Form["W_font"].ToString();
                string W_Size = Request.Form["W_Size"].ToString();
                string W_fontColor = Request.Form["W_fontColor"].ToString();
                int PosStyle = int.Parse(Request.Form["W_PosStyle"].ToString());
                string W_Type = Request.Form["W_Type"].ToString();
                // image is the thumbnail on the thumbnail path and the decoded original otherwise,
                // and MakeWatermark is given sFilePath as the destination.
                Bitmap img = image;
                string savePath = sFilePath;
                string fileExt = Path.GetExtension(oFile.FileName).ToLower();
                // WatemarkImg is taken as an application-relative path and mapped to a disk path.
                string waterImg = Server.MapPath(Request.Form["WatemarkImg"].ToString());
                //------,开始加水印
                MakeWatermark.Watermark(W_fontText, W_font, W_Size,W_fontColor, PosStyle, W_Type, img, savePath, fileExt, waterImg);
            }
            //文件上传成功，将上传后的文件url返回去给编辑器，同步到编辑的文档中
            sFileUrl = UserFilesPath + sFileName;

            // sFileUrl is UserFilesPath joined with the final, possibly renamed, name, and
            // iErrorNumber is 0 unless a rename happened.
            SendResults(iErrorNumber, sFileUrl, sFileName);
		}

		// Accepts only file names whose extension is handled by an installed image decoder.
		private static bool IsImageExtension( string fileName )
		{
            string ext = Path.GetExtension(fileName);
            // A name with no extension is rejected before the decoders are scanned.
            if (string.IsNullOrEmpty(ext))
                return false;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
            {
                // FilenameExtension is a semicolon list such as *.BMP;*.DIB;*.RLE, and the pattern
                // requires *ext to be a whole entry, ignoring case, so .jpg matches *.JPG but .jp
                // does not.
                if (Regex.IsMatch(codec.FilenameExtension, String.Format(@"(;|^)\*{0}(;|$)", Regex.Escape(ext)), RegexOptions.IgnoreCase))
                    return true;
            }
            return false;
		}

		// Helper methods to simplify the development of Uploader classes.
		private void SendResults( int errorNumber )
		{
            // The short overloads fill the missing URL, name and message with empty strings so the
            // callback always gets four arguments.
            SendResults(errorNumber, "", "", "");
        }

		private void SendResults( int errorNumber, string fileUrl, string fileName )
		{
            SendResults(errorNumber, fileUrl, fileName, "");
		}

		private void SendResults( int errorNumber, string fileUrl, string fileName, string customMsg )
		{
			// Clear drops anything already buffered, so the response carries only the callback
			// script.
			Response.Clear() ;
			Response.Write( "<script type=\"text/javascript\">" ) ;
            {
                // Single quotes are backslash-escaped so each value stays inside its JavaScript
                // string literal; the parent window hosting this page must define
                // OnUploadCompleted.
                Response.Write("window.parent.OnUploadCompleted(" + errorNumber + ",'" + fileUrl.Replace("'", "\\'") + "','" + fileName.Replace("'","\\'") + "','" + customMsg.Replace("'", "\\'") + "') ;");
            }
            Response.Write("</script>");
			// Response.End stops processing, which is what lets OnLoad use SendResults as an early
			// exit.
			Response.End();
		}
	}

    public class MakeThumbnail
    {
        #region//Static main method


        /// <summary>
        /// 生成缩略图方法
        /// </summary>
        /// <param name="image">原始图像对象</param>
        /// <param name="size">缩略图大小</param>
        /// <param name="mode">缩略模式</param>
        /// <param name="contentAlignment">contentAlignment enumeration</param>
        /// <returns>Bitmap object</returns>
        public static Bitmap Thumbnail(Bitmap image, Size size, ThumbMode mode, ContentAlignment contentAlignment)
        {
            // Scaling runs only when both sizes are non-empty and differ; otherwise the same
            // bitmap is returned and left undisposed.
            if (!size.IsEmpty && !image.Size.IsEmpty && !size.Equals(image.Size))
            {
                // ratio is source pixels per thumbnail pixel, starting from the width fit.
                double ratio = (double)image.Width / size.Width;//默认用水平比例
                switch (mode)
                {
                    // Full picks the axis by orientation. A 200x400 portrait into 100x100 first
                    // gets ratio 2, then height wins with ratio 4, giving 50x100 on a white
                    // background.
                    case ThumbMode.Full://FULL 则用高和宽中较小的比例来填充
                        if (image.Height > image.Width)//按最小比例 高和宽谁比例最小用谁.
                            ratio = (double)image.Height / size.Height;
                        break;
                    // Max takes the smaller ratio so the image covers the canvas. A 400x200 source
                    // into 100x100 has 200/4 = 50 < 100, so the ratio becomes 2 and the image is
                    // 200x100.
                    case ThumbMode.Max:
                        if (image.Height / ratio < size.Height)
                            ratio = (double)image.Height / size.Height;
                        break;
                }
                SizeF newSize = new SizeF((float)(image.Width / ratio), (float)(image.Height / ratio));
                // The canvas is always exactly the requested size; the scaled image is placed on
                // it according to contentAlignment, and whatever falls outside is clipped.
                Bitmap thumb = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(thumb))
                {
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), size));//背景白色填充
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    g.SmoothingMode = SmoothingMode.HighQuality;

                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    g.CompositingMode = CompositingMode.SourceOver;

                    g.CompositingQuality = CompositingQuality.HighQuality;

                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    RectangleF rect;
                    // Negative offsets shift the image left or up so the chosen part lands on the
                    // canvas. For MiddleCenter, 200x100 on 100x100 starts at x = -50, and 100x50
                    // starts at y = +25, leaving white bands.
                    switch (contentAlignment)
                    {
                        case ContentAlignment.TopCenter:
                            rect = new RectangleF(new PointF(-(float)((newSize.Width - size.Width) * 0.5), 0), newSize);
                            break;
                        case ContentAlignment.TopRight:
                            rect = new RectangleF(new PointF(-(float)(newSize.Width - size.Width), 0), newSize);
                            break;
                        case ContentAlignment.MiddleLeft:
                            rect = new RectangleF(new PointF(0, -(float)((newSize.Height - size.Height) * 0.5)), newSize);
                            break;
                        case ContentAlignment.MiddleCenter:
                            rect = new RectangleF(new PointF(-(float)((newSize.Width - size.Width) * 0.5), -(float)((newSize.Height - size.Height) * 0.5)), newSize);
                            break;
                        case ContentAlignment.MiddleRight:
                            rect = new RectangleF(new PointF(-(float)(newSize.Width - size.Width), -(float)((newSize.Height - size.Height) * 0.5)), newSize);
                            break;
                        case ContentAlignment.BottomLeft:
                            rect = new RectangleF(new PointF(0, -(float)(newSize.Height - size.Height)), newSize);
                            break;
                        case ContentAlignment.BottomCenter:
                            rect = new RectangleF(new PointF(-(float)((newSize.Width - size.Width) * 0.5), -(float)(newSize.Height - size.Height)), newSize);
                            break;
                        case ContentAlignment.BottomRight:
                            rect = new RectangleF(new PointF(-(float)(newSize.Width - size.Width), -(float)(newSize.Height - size.Height)), newSize);
                            break;
                        default:
                            rect = new RectangleF(new PointF(0, 0), newSize);
                            break;
                    }

                    g.DrawImage(
                        image,
                        rect,
                        new RectangleF(new PointF(0, 0), image.Size),
                        GraphicsUnit.Pixel);

                    // The source bitmap is disposed after drawing, so callers must not use the
                    // image they passed in once a new thumbnail comes back.
                    image.Dispose();
                }
                return thumb;
            }
            else
            {
                return image;
            }
        }


        #endregion

        #region//Support

        /// <summary>
        /// Save the image (32bppArgb will be save as 32bppPArgb).
        /// </summary>
        /// <param name="image">A bitmap object.</param>
        /// <param name="quality">The image quality to save the image, between 0-100.</param>
        /// <param name="filename">The file name(with path) you want to save.</param>
        public static void SaveIamge(Bitmap image, long quality, string filename)
        {
            // Quality is the only encoder parameter; the upload path passes 99.
            using (EncoderParameters eps = new EncoderParameters(1))
            {
                using (EncoderParameter ep = eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality))
                {
                    //获取FIleName的扩展名，如.jpg
                    string ext = Path.GetExtension(filename);
                    // A file name without an extension falls back to the JPEG search, though the
                    // file keeps the name it was given.
                    if (string.IsNullOrEmpty(ext))
                        ext = ".jpg";
                    //从ImageCodeInfo中获取第一个符合条件的编码器
                    ImageCodecInfo ici = null;

                    ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
                    // Takes the first encoder whose extension list holds the file's extension; for
                    // .png the pattern becomes (;|^)\*\.png(;|$).
                    for (int i = 0; i < encoders.Length; i++)
                    {
                        ImageCodecInfo codec = encoders[i];
                        // encoders[i].FilenameExtension中是所有可能的扩展名如JPEG Using *JPG;*JPEG;*JPE;*JFIF
                        // 把扩展名JPG替换*JPG为构造正则表达式 (;|^)\*\.JPG(;|$) (表达式^代表全字匹配正则不区分大小写) 与encoders[i].FilenameExtension 进行匹配
                        // RegexOptions.IgnoreCase忽略大小写
                        if (System.Text.RegularExpressions.Regex.IsMatch(codec.FilenameExtension, String.Format(@"(;|^)\*\{0}(;|$)", ext), RegexOptions.IgnoreCase))
                        {
                            ici = codec;
                            break;
                        }
                    }

                    // The target directory is created if it is missing, so a save can go to a new
                    // folder.
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                    image.Save(filename, ici, eps);
                }
            }
        }
        /// <summary>
        /// Save the image (32bppArgb will be save as 32bppPArgb).
        /// </summary>
        /// <param name="stream">A stream includes image data.</param>
        /// <param name="quality">The image quality to save the image, between 0-100.</param>
        /// <param name="filename">The file name(with path) you want to save.</param>
        public static void SaveIamge(Stream stream, long quality, string filename)
        {
            // The temporary bitmap decoded from the stream is disposed once it has been saved.
            using (Bitmap image = new Bitmap(stream))
            {
                MakeThumbnail.SaveIamge(image, quality, filename);
            }
        }

        #endregion


        /// <summary>
        /// Full scales by width for landscape and square sources and by height for portrait ones;
        /// Max uses the smaller ratio so the image covers the canvas and the overflow is cropped.
        /// </summary>
        public enum ThumbMode : byte
        {
            /// <summary>
            /// 等比缩小
            /// </summary>
            Full = 1,
            /// <summary>
            /// 保证完全显示可能会有背景
            /// </summary>
            Max = 2
        }

    }
}
