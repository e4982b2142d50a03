using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewControl
{
    /// <summary>
    /// 给上传的图片加水印(文字或图片)并保存; MakeThumbnail 的同伴
    /// </summary>
    public class MakeWatermark
    {
        /// <summary>
        /// 加水印并保存
        /// </summary>
        /// <param name="W_fontText">水印文字</param>
        /// <param name="W_font">字体</param>
        /// <param name="W_Size">字号</param>
        /// <param name="W_fontColor">颜色(#RRGGBB 或颜色名)</param>
        /// <param name="PosStyle">位置 1-9: 左上, 上中, 右上, 左中, 正中, 右中, 左下, 下中, 右下; 其他为右下</param>
        /// <param name="W_Type">"image" 为图片水印, 其他为文字水印</param>
        /// <param name="img">原图</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="fileExt">扩展名</param>
        /// <param name="waterImg">水印图片的物理路径</param>
        public static void Watermark(string W_fontText, string W_font, string W_Size, string W_fontColor, int PosStyle, string W_Type, Bitmap img, string savePath, string fileExt, string waterImg)
        {
            // Drawing goes onto a new bitmap, since Graphics.FromImage throws for indexed pixel
            // formats, which the source may have.
            Bitmap image = new Bitmap(img.Width, img.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(img, 0, 0, img.Width, img.Height);
                if (W_Type != null && W_Type.ToLower() == "image" && File.Exists(waterImg))
                {
                    using (Image mark = Image.FromFile(waterImg))
                    {
                        g.DrawImage(mark, Position(PosStyle, img.Size, mark.Size));
                    }
                }
                else
                {
                    float size;
                    // A missing, unreadable or non-positive size falls back to 12.
                    if (!float.TryParse(W_Size, out size) || size <= 0) size = 12;
                    Color color = Color.White;
                    // An unreadable colour string leaves the text white.
                    try { color = ColorTranslator.FromHtml(W_fontColor); } catch { }
                    using (Font font = new Font(string.IsNullOrEmpty(W_font) ? "Arial" : W_font, size))
                    using (Brush brush = new SolidBrush(color))
                    {
                        SizeF text = g.MeasureString(W_fontText, font);
                        g.DrawString(W_fontText, font, brush, Position(PosStyle, img.Size, Size.Ceiling(text)));
                    }
                }
            }
            // The caller's img is disposed here, so the caller must not use it afterwards.
            img.Dispose();
            // The file is saved under savePath with its extension replaced by fileExt.
            MakeThumbnail.SaveIamge(image, 99, Path.ChangeExtension(savePath, fileExt));
            image.Dispose();
        }

        private static Point Position(int PosStyle, Size image, Size mark)
        {
            if (PosStyle < 1 || PosStyle > 9) PosStyle = 9;
            // Worked example: with PosStyle 6 on an 800x600 image and a 100x50 mark, col=2 and
            // row=1, so the mark lands at (700, 275).
            int col = (PosStyle - 1) % 3, row = (PosStyle - 1) / 3;
            int x = col * (image.Width - mark.Width) / 2, y = row * (image.Height - mark.Height) / 2;
            // A mark larger than the image would give a negative offset, so the position is
            // clamped to 0.
            return new Point(Math.Max(x, 0), Math.Max(y, 0));
        }
    }
}
