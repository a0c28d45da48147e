/*
 * Handles an AJAX post that sets the Starorder of one Star_Main record. It reads "starid" and
 * "content" from the form and requires the admin session marker. It saves through
 * Star_Main.UpdateInfo and answers in plain text: "acc" on success, "err" on failure. Requests
 * that fail the id or session check, or send an empty content, get an empty body.
 */
using System;
using System.Web;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.AjaxValidate
{
    /// <summary>
    /// IRequiresSessionState gives the handler access to Session, which the admin check below
    /// needs.
    /// </summary>
    public class AjaxMod : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string content = Convert.ToString(context.Request.Form["content"]);
            // A missing starid converts from null to 0 and so fails the id > 0 test; a non-numeric
            // one throws FormatException.
            int id = Convert.ToInt32(context.Request.Form["starid"]);
            if (id > 0 && Convert.ToString(context.Session["enter"]) == "Congratulated")//只有管理员能改
            {
                if (content != string.Empty)
                {
                    MStar_Main m = new MStar_Main();
                    Star_Main s = new Star_Main();
                    m.ID = id;
                    // "12" sets Starorder to 12; a non-integer such as "abc" throws
                    // FormatException before any update.
                    m.Starorder = Convert.ToInt32(content);
                    if (s.UpdateInfo(m))
                    {

                        context.Response.Write("acc");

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
                return false;
            }
        }
    }
}
