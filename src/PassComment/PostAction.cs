/*
 * Builds signed form bodies for a remote game-server API and posts them. Each builder joins fixed
 * parameters, appends the configured GameServerSecret, and takes the lowercase MD5 hex of that
 * text as sig. It then adds sig to the parameters, without the secret. The register body needs a
 * session key from the caller. PostModel sends either body as a form post and returns the response
 * text.
 */
using System;
using System.Web;
using System.IO;
using System.Net;
using System.Text;

namespace raltarex.PassComment
{
    /// <summary>
    /// 用POST方式获取返回的XML串
    /// </summary>
    public class PostAction
    {
        /// <summary>
        /// 类型 3 方法签名获取
        /// </summary>
        public string strParmsForSessionKey()
        {
            string strP = string.Empty;
            strP = "api_key=api_key_01";
            strP = strP + "&format=xml";
            // The trailing & here and after v=0.1 makes the signed text end in & just before the
            // secret, and the sent body reads ...v=0.1&sig=....
            strP = strP + "&method=requestSessionKey&";
            strP = strP + "v=0.1&";
            string strVlu = strP + System.Configuration.ConfigurationManager.AppSettings["GameServerSecret"];//密钥只用来签名，不随请求发出
            // MD5 hex is 32 characters, so Substring(0, 32) keeps all of it, and ToLower makes the
            // hex lowercase.
            strVlu = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strVlu, "MD5").ToLower().Substring(0, 32);
            strP = strP + "sig=" + strVlu;
            return strP;
        }
        /// <summary>
        /// 注册请求参数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="pwd"></param>
        /// <param name="sessionkey"></param>
        public string strParmsForRequest(string username, string pwd, string sessionkey)
        {
            string strP = string.Empty;
            strP = "api_key=api_key_01";
            strP = strP + "&format=xml";
            strP = strP + "&method=register";
            strP = strP + "&sessionKey=" + sessionkey;
            strP = strP + "&v=0.1";
            // Name and password are URL-encoded before signing, so the signature covers the same
            // encoded text that is sent.
            strP = strP + "&playerName=" + HttpUtility.UrlEncode(username);
            strP = strP + "&psw=" + HttpUtility.UrlEncode(pwd);
            string strVlu = strP + "&" + System.Configuration.ConfigurationManager.AppSettings["GameServerSecret"];
            strVlu = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strVlu, "MD5").ToLower().Substring(0, 32);
            strP = strP + "&sig=" + strVlu;
            return strP;
        }

        /// <summary>
        ///  用POST方式获取返回的XML串
        /// </summary>
        /// <param name="strUrl"></param>
        /// <param name="strParm"></param>
        public string PostModel(string strUrl, string strParm)
        {
            // Encoding.Default is the system ANSI code page. The same encoding turns the body into
            // bytes and decodes the response.
            Encoding encoding = Encoding.Default;
            byte[] byteArray = encoding.GetBytes(strParm); //转化

            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(strUrl);
            myRequest.Method = "POST";
            myRequest.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is set before the request stream is opened and equals the number of
            // bytes written.
            myRequest.ContentLength = byteArray.Length;
            Stream newStream = myRequest.GetRequestStream();
            newStream.Write(byteArray, 0, byteArray.Length);
            newStream.Close();
            WebResponse response = null;
            try
            {
                response = myRequest.GetResponse();
            }
            catch (WebException ex)
            {
                //服务器回答了错误时读它的回答，连不上时把错误交给调用者
                response = ex.Response;
                if (response == null) throw;
            }
            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, encoding);
            Char[] readBuff = new Char[256];
            // Reads up to 256 characters at a time and appends them until Read returns 0.
            int count = myStreamReader.Read(readBuff, 0, 256);
            // Stays null unless some data is read, so an empty response body returns null.
            string str = null;
            while (count > 0)
            {
                str += new String(readBuff, 0, count);
                count = myStreamReader.Read(readBuff, 0, 256);
            }
            myStreamReader.Close();
            response.Close();
            return str;
        }
    }
}
