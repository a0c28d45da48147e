/*
 * AJAX endpoint that records the logged-in user following another user. It takes the current user
 * number from session and the target from the posted tooid, then replies with a short code. The
 * reply is "have" when the pair already exists, "acc" after a successful insert and "err" when the
 * insert fails.
 */
using System;
using System.Web;
using System.Data;
using System.Web.SessionState;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex.AjaxValidate
{
    public class AjaxAttention : IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            Attention att = new Attention();
            MAttention modelAttention;

            int MyNumber = Convert.ToInt32(context.Session["UserNumber"]);
            int TooNumber = Convert.ToInt32(context.Request.Form["tooid"]);

            DataTable dt;

            // A missing session or form value converts to 0, so a guest, or a request without
            // tooid, gets an empty reply; non-numeric text throws instead.
            if (MyNumber > 0 && TooNumber > 0)
            {

                dt = att.GetListInfo(1, "", "MyNumber='" + MyNumber+"' and TooNumber=" + TooNumber, "");

                if (dt.Rows.Count > 0)
                {
                    context.Response.Write("have");
                }
                else
                {
                    modelAttention = new MAttention();
                    modelAttention.MyNumber = MyNumber;
                    modelAttention.TooNumber = TooNumber;



                    if (att.InsertInfo(modelAttention) > 0) {
                        context.Response.Write("acc");
                    } else {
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
