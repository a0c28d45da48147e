/*
 * Turns stored post text into HTML. It first encodes all text, then changes only [font=], [size=]
 * and [color=] tags and their closing tags into font elements, and finally closes any that were
 * left open.
 */
using System.Text.RegularExpressions;
using System.Web;

namespace raltarex.PassComment
{
    /// <summary>
    /// 把 UBB 编辑器插入的 [font=]、[size=]、[color=] 标签转成 HTML
    /// </summary>
    public class ubbtoother
    {
        public string UbbToHtml(object text)
        {
            // Encoding comes first so that any markup typed by the user shows as text, and only
            // the tags made below become HTML.
            string str = HttpUtility.HtmlEncode(System.Convert.ToString(text)).Replace("\n", "<br />");
            str = Regex.Replace(str, @"\[font=([^\]]+)\]", "<font face=\"$1\">", RegexOptions.IgnoreCase);
            // Only digits are accepted: [size=12] becomes a font tag, while [size=big] stays as
            // text.
            str = Regex.Replace(str, @"\[size=(\d+)\]", "<font size=\"$1\">", RegexOptions.IgnoreCase);
            // Only # and word characters are allowed, so [color=#f00] and [color=red] convert and
            // other values stay as text.
            str = Regex.Replace(str, @"\[color=([#\w]+)\]", "<font color=\"$1\">", RegexOptions.IgnoreCase);
            // Each of the three closing tags becomes </font>, whatever opened it.
            str = Regex.Replace(str, @"\[/(font|size|color)\]", "</font>", RegexOptions.IgnoreCase);
            // 没有结束标签的，在本条内容的末尾关闭
            for (int open = Regex.Matches(str, "<font ").Count - Regex.Matches(str, "</font>").Count; open > 0; open--)
                str += "</font>";
            // For example, "[color=red]hi" becomes <font color="red">hi</font>, because one
            // opening tag had no closing tag. Extra closing tags are left as they are.
            return str;
        }
    }
}
