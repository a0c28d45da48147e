using System;
using System.Web;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using raltarex.PassComment;

namespace raltarex.AjaxValidate
{
    public class AjaxSendMsg : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            MMsg ms = new MMsg();
            Msg mss = new Msg();
            MStar_BBS mst = new MStar_BBS();
            Star_BBS mstt = new Star_BBS();

            string text = context.Request.Form["Text"].ToString();//评论内容
            int myid = Convert.ToInt32(context.Session["UserNumber"]);//评论者：登录的用户
            int tooid = Convert.ToInt32(context.Request.Form["tooid"]);//被评论者
            int types = Convert.ToInt32(context.Request.Form["msgtype"]);//评论类别
            if (text != "" && text != null)
            {
                if (myid > 0)
                {
                    if (types == 1)
                    {
                        ms.MsgText = text;
                        ms.MsgType = types;
                        ms.MyNumber = myid;
                        ms.TooNumber = tooid;
                        if (mss.InsertInfo(ms) > 0)
                        {
                            context.Response.Write("acc");
                        }
                    }
                    else if (types == 2)//文章评论
                    {
                        mst.BBsNr = text;
                        mst.MyNumber = myid;
                        mst.StarID = tooid;
                        mst.StarRpt = tooid;
                        if (mstt.InsertInfo(mst) > 0)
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
                return false;
            }
        }
    }
}
