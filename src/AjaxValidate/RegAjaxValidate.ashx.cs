/*
 * Answers AJAX availability checks during registration. Form field "ac" chooses whether "k" is
 * matched against UserName or UserEmail, and each matching value is written back as plain text, so
 * an empty body means no match. Any other "ac" value also gets an empty reply.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.AjaxValidate
{
    public class RegAjaxValidate : IHttpHandler
    {
       
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            User uobj = new User();
            string k = context.Request.Form["k"];
            string ac = context.Request.Form["ac"];
            // A null k becomes empty, and each single quote is doubled so the value stays inside
            // the quoted literal of the filter; for example, a'b becomes a''b.
            string safeK = (k ?? string.Empty).Replace("'", "''");
            if (ac == "user")
            {
                DataTable dt = uobj.GetListInfo(1, "UserName", "UserName='" + safeK + "'", "");
                
                foreach (DataRow dr in dt.Rows)
                {
                    context.Response.Write(dr["UserName"].ToString());
                }
            }
            else if (ac == "email")
            {
                DataTable dt = uobj.GetListInfo(1, "UserEmail", "UserEmail='" + safeK + "'", "");
                foreach (DataRow dr in dt.Rows)
                {
                    context.Response.Write(dr["UserEmail"].ToString());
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
