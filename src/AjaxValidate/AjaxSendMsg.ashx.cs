/*
 * Accepts a posted message or article comment from the logged-in user and answers with a
 * plain-text status: "err" for empty text, "nologin" when the session has no positive UserNumber,
 * and "acc" after a successful insert. msgtype 1 goes to the message store and msgtype 2 to the
 * board post store. Any other type, or an insert that returns 0 or less, sends an empty body.
 */
using System;
using System.Web;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using raltarex.PassComment;

namespace raltarex.AjaxValidate
{
    /// <summary>
    /// IRequiresSessionState gives the handler the session that holds UserNumber.
    /// </summary>
    public class AjaxSendMsg : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            MMsg msg = new MMsg();
            Msg msgs = new Msg();
            MStar_BBS reply = new MStar_BBS();
            Star_BBS bbs = new Star_BBS();

            string text = context.Request.Form["Text"].ToString();//评论内容
            // Convert.ToInt32 turns a missing session value into 0, which leads to the "nologin"
            // reply.
            int myid = Convert.ToInt32(context.Session["UserNumber"]);//评论者：登录的用户
            int tooid = Convert.ToInt32(context.Request.Form["tooid"]);//被评论者
            int types = Convert.ToInt32(context.Request.Form["msgtype"]);//评论类别
            if (text != "" && text != null)
            {
                if (myid > 0)
                {
                    if (types == 1)
                    {
                        msg.MsgText = text;
                        msg.MsgType = types;
                        msg.MyNumber = myid;
                        msg.TooNumber = tooid;
                        if (msgs.InsertInfo(msg) > 0)
                        {
                            context.Response.Write("acc");
                        }
                    }
                    else if (types == 2)//文章评论
                    {
                        reply.BBsNr = text;
                        reply.MyNumber = myid;
                        reply.StarID = tooid;
                        // The target id fills both StarID and StarRpt.
                        reply.StarRpt = tooid;
                        if (bbs.InsertInfo(reply) > 0)
                        {
                            context.Response.Write("acc");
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
                context.Response.Write("err");
            }
        }

        public bool IsReusable
        {
            get
            {
                // False, so a new handler instance serves each request.
                return false;
            }
        }
    }
}
