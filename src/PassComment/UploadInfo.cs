/*
 * Holds upload progress values as plain properties and offers regex checks for input strings; the
 * registration page uses IsUserNames. Each check builds a new Regex per call and anchors it to the
 * whole string.
 */
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Security;
using  RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
namespace raltarex.PassComment
{
    /// <summary>
    /// 上传文件操作类
    /// </summary>
    public class UploadInfo
    {
        #region 变量封装

        private bool isReady;
        private int contentLength;
        private int uploadedLength;
        private string fileName;


        public bool IsReady
        {
            get { return isReady; }
            set { isReady = value; }
        }


        public int ContentLength
        {
            get { return contentLength; }
            set { contentLength = value; }
        }


        public int UploadedLength
        {
            get { return uploadedLength; }
            set { uploadedLength = value; }
        }


        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        #endregion


        #region 验证字符类型

        /// <summary>
        /// 验证是否为算式
        /// </summary>
        /// <param name="str">算式字符串</param>
        public  bool IsCharStr(string str)
        {
            // Two unsigned integers joined by one operator: "12*3" matches, while "1+2+3" and
            // "-1+2" do not.
            Regex reg = new Regex(@"^\d+[\+\-\*/]\d+$");
            return reg.IsMatch(str);
        }

        /// <summary>
        /// 验证是否为中文
        /// </summary>
        /// <param name="str">中文字符串</param>
        public  bool IsZhongWen(string str)
        {
            // {0,} allows zero characters, so an empty string passes.
            Regex reg = new Regex(@"^[\u4e00-\u9fa5]{0,}$");
            return reg.IsMatch(str);
        }

        /// <summary>
        /// 验证是否为数字
        /// </summary>
        public bool IsNumber(string str)
        {
            // Optional minus, digits, an optional dot and more digits: "12.5" and "-3." match,
            // while ".5" and "+1" do not.
            Regex reg = new Regex(@"^[-]?\d+[.]?\d*$");
            return reg.IsMatch(str);
        }
        public bool IsUserNames(string str)
        {
            // At least one letter, digit, underscore or hyphen, with no length limit here.
            Regex reg = new Regex(@"^[A-Za-z0-9_-]+$");
            return reg.IsMatch(str);
        }
        #endregion
    }
}
