using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

/// <summary>
/// 登录页的验证码图片：画出四位随机码，并存入 Session["Identify"]
/// </summary>
public partial class ValidateCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The alphabet leaves out I, O, 0 and 1 and has 32 symbols, so four picks give 32^4 =
        // 1,048,576 possible codes.
        const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        Random rnd = new Random();
        string code = "";
        for (int i = 0; i < 4; i++)
            code += chars[rnd.Next(chars.Length)];
        // Stored before any drawing, so the session holds the code even if image output fails.
        Session["Identify"] = code;

        using (Bitmap bmp = new Bitmap(60, 22))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.White);
            g.DrawString(code, font, Brushes.DarkBlue, 2, 2);
            bmp.Save(ms, ImageFormat.Png);
            Response.ClearContent();
            Response.ContentType = "image/png";
            Response.BinaryWrite(ms.ToArray());
            // Ends the response so no page markup follows the PNG bytes.
            Response.End();
        }
    }
}
