/*
 * Builds inline script blocks that show an alert and then go back one page or go to a given URL.
 * Both message and URL are JavaScript-string encoded, so quotes and line breaks in them stay
 * inside the single-quoted literals.
 */
using System.Web;

namespace RaltaRex.BaseClass.PublicCommon
{
    /// <summary>
    /// 生成提示脚本
    /// </summary>
    public static class ScriptHelper
    {
        public static string GetAlertAndBack(string msg)
        {
            return "<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');history.back();</script>";
        }

        public static string GetAlertAndGo(string msg, string url)
        {
            // The encoded URL is placed straight into location.href after the alert closes.
            return "<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>";
        }
    }
}
