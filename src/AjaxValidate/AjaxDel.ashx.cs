/*
 * AJAX handler that deletes one record of a posted kind (leixing) by posted id (leixingid) and
 * answers with plain text acc or err. The acting user comes from Session["UserNumber"];
 * implementing IRequiresSessionState makes the session available to the handler. Each kind loads
 * the record first and deletes it only when its owner field equals that user. For log, friend and
 * starbbs the owner field is the author; for Msg it is the recipient TooNumber.
 */
using System;
using System.Web;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using System.Web.Security;
namespace raltarex.AjaxValidate
{
    /// <summary>
    /// ajax 的摘要说明
    /// </summary>
    public class AjaxDel : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string types = Convert.ToString(context.Request.Form["leixing"]);
            // A missing id converts to 0, which every branch answers with err. A non-numeric id
            // throws.
            int typesid = Convert.ToInt32(context.Request.Form["leixingid"]);
            // With no session user this is 0, and nothing is written at all.
            int me = Convert.ToInt32(context.Session["UserNumber"]);//登录的用户只能删自己的
            // A kind that matches none of the four names also gets an empty reply.
            if (types != string.Empty && me > 0)
            {
                if (types == "log")
                {
                    if (typesid > 0)
                    {
                        Log objx = new Log();
                        // If GetInfo finds nothing, ?. yields null, the comparison with me is
                        // false, and && skips DeleteInfo. The same pattern guards every branch.
                        if (objx.GetInfo(typesid)?.MyNumber == me && objx.DeleteInfo(typesid))
                        { context.Response.Write("acc"); }
                        else
                        { context.Response.Write("err"); }
                    }
                    else
                    { context.Response.Write("err"); }
                }
                if (types == "friend")
                {
                    if (typesid > 0)
                    {
                        Main_Friend objx = new Main_Friend();
                        if (objx.GetInfo(typesid)?.My_Number == me && objx.DeleteInfo(typesid))
                        { context.Response.Write("acc"); }
                        else
                        { context.Response.Write("err"); }
                    }
                    else
                    { context.Response.Write("err"); }
                }
                if (types == "Msg")
                {

                    if (typesid > 0)
                    {
                        Msg objx = new Msg();
                        // Messages are matched on their recipient, so only the receiving user can
                        // delete one.
                        if (objx.GetInfo(typesid)?.TooNumber == me && objx.DeleteInfo(typesid))
                        {
                            context.Response.Write("acc");

                        }
                        else
                        { context.Response.Write("err"); }

                    }
                    else
                    {

                        context.Response.Write("err");
                    }


                }
                if (types == "starbbs")
                {

                    if (typesid > 0)
                    {
                        Star_BBS objx = new Star_BBS();
                        if (objx.GetInfo(typesid)?.MyNumber == me && objx.DeleteInfo(typesid))
                        {
                            context.Response.Write("acc");

                        }
                        else
                        { context.Response.Write("err"); }

                    }
                    else
                    {
                        context.Response.Write("err");
                    }
                }
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to reuse this handler instance for later
                // requests.
                return false;
            }
        }
    }
}
