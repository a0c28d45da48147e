/*
 * Serves a four-character image code. Each request draws a fresh code, stores it in
 * Session["CheckCode"] and writes it to the response as a JPEG. Page_Load calls CreateRandomCode,
 * which draws indexes from NextSecureInt, and then CreateImage renders the same string, so the
 * session value and the picture match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace raltarex.AjaxValidate
{
    public class ValidateCode : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string checkCode = CreateRandomCode(4);
            // Stored before the image is written, so a later request can compare user input with
            // the code shown in this picture.
            Session["CheckCode"] = checkCode;
            CreateImage(checkCode);
        }
        //创建随机验证码
        private string CreateRandomCode(int codeCount)
        {
            string code = "0,1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,W,X,Y,Z";
            // Splitting gives 35 entries, which matches NextSecureInt(35) returning 0 to 34.
            string[] arr_code = code.Split(',');
            string newcode = "";
            int lastIndex = -1;
            for (int i = 0; i < codeCount; i++)
            {
                int index = NextSecureInt(35);
                // A repeat of the previous index discards the whole code and starts over
                // recursively. As a result no two neighbouring characters are equal, though
                // non-neighbouring repeats such as A1A2 are allowed.
                if (lastIndex == index)
                {
                    //重新生成此次随机数
                    return CreateRandomCode(codeCount);
                }
                else
                {
                    lastIndex = index;
                    newcode += arr_code[index];
                }
            }
            return newcode;
        }
        private static int NextSecureInt(int maxValue)
        {
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // Four random bytes become a uint, and the remainder by maxValue gives 0 to
            // maxValue-1; for example, 4000000007 % 35 = 17.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
        }
        //生成图片验证码
        private void CreateImage(string checkCode)
        {
            // Width grows by 37 pixels per character, so 4 characters give a 148 by 35 pixel
            // bitmap.
            int iwidth = checkCode.Length * 37;
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(iwidth, 35);
            Graphics g = Graphics.FromImage(image);
            Font f = new System.Drawing.Font("微软雅黑", 19.0f);
            Brush b = new System.Drawing.SolidBrush(Color.DarkGreen);
            g.FillRectangle(new System.Drawing.SolidBrush(Color.White), 0, 0, image.Width, image.Height);
            g.DrawString(checkCode, f, b, 3, 3);
            MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, ImageFormat.Jpeg);
            // Clearing content first drops any page markup already buffered, so the body holds
            // only the JPEG bytes.
            Response.ClearContent();
            Response.ContentType = "image/Jpeg";
            Response.BinaryWrite(ms.ToArray());
            g.Dispose();
            image.Dispose();

        }
    }
}
