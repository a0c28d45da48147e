/*
 * Takes a comment posted by AJAX and answers with a short status word in plain text. It reads the
 * text, target id and type from the form and the user number from the session; the handler
 * requests session state so that the session can be read. It checks that the text is present, that
 * the user exists and has a positive number, and that the text length fits. It then inserts a
 * comment record through the data layer. It answers acc on insert, err when the insert reports no
 * rows, max for empty or out-of-range text, and nologin when the user lookup fails or the number
 * is not positive.
 */
using System;
using System.Web;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
namespace raltarex.AjaxValidate
{
    /// <summary>
    /// AjaxPinglun 的摘要说明
    /// </summary>
    public class AjaxPinglun : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            BBSAll bbsAll;
            MBBSAll comment = new MBBSAll();
            User users = new User();
            string text = context.Request.Form["Text"].ToString();
            // Convert.ToInt32 turns a missing session entry or form field into 0, which then fails
            // the user checks or stores 0 as the target id.
            int usernumber = Convert.ToInt32(context.Session["UserNumber"]);
            int gameid = Convert.ToInt32(context.Request.Form["gameid"]);
            int type = Convert.ToInt32(context.Request.Form["type"]);
            // Empty text answers max, the same word used for a bad length.
            if (text != "" && text != null)
            {
                #region 评论
                if (users.GetInfoByPK(usernumber) != null)
                {
                    if (usernumber > 0)
                    {
                        // Only types 1 and 2 are handled, and both take identical steps. Any other
                        // type writes nothing, which leaves an empty response.
                        if (type == 1)
                        {
                            // The text must be 6 to 399 characters long. For example, a
                            // 5-character text answers max, while a 6-character one goes on to the
                            // insert.
                            if (text.Length > 5 && text.Length < 400)
                            {
                                #region 评论
                                bbsAll = new BBSAll();
                                comment.BBS_ID = gameid;
                                comment.BBS_Type = type;
                                comment.MyNumber = usernumber;
                                comment.BBS_Text = text;
                                // Any positive return from InsertInfo counts as success.
                                if (bbsAll.InsertInfo(comment) > 0)
                                {
                                    context.Response.Write("acc");

                                }
                                else
                                {
                                    context.Response.Write("err");
                                }
                                #endregion
                            }
                            else
                            {
                                context.Response.Write("max");
                            }
                        }
                        if (type == 2)
                        {
                            if (text.Length > 5 && text.Length < 400)
                            {
                                #region 评论
                                bbsAll = new BBSAll();
                                comment.BBS_ID = gameid;
                                comment.BBS_Type = type;
                                comment.MyNumber = usernumber;
                                comment.BBS_Text = text;
                                if (bbsAll.InsertInfo(comment) > 0)
                                {
                                    context.Response.Write("acc");
                                }
                                else
                                {
                                    context.Response.Write("err");
                                }
                                #endregion
                            }
                            else
                            {
                                context.Response.Write("max");
                            }
                        }
                    }
                    else
                    {
                        context.Response.Write("nologin");
                    }
                }
                else
                {
                    context.Response.Write("nologin");
                }
                #endregion
            }
            else
            {
                context.Response.Write("max");
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
