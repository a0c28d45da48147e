/*
 * Handles an AJAX form post that creates a topic post for the logged-in user, and writes "acc" or
 * "err" as plain text. After a successful insert, it raises the star's BBsNum by one and gives the
 * poster two B_Gem. IRequiresSessionState is needed because the poster comes from
 * Session["UserNumber"].
 */
using System;
using System.Web;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.AjaxValidate
{
    /// <summary>
    /// 发表主题帖
    /// </summary>
    public class AJAXAddBBsMain : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";


            string content = Convert.ToString(context.Request.Form["content"]);
            // Convert.ToInt32 turns a missing field into 0, which then fails the check below.
            int starid = Convert.ToInt32(context.Request.Form["starid"]);
            int mynumber = Convert.ToInt32(context.Session["UserNumber"]);//发帖人：登录的用户
            string bbstitle = Convert.ToString(context.Request.Form["bbstitle"]);
            MStar_BBS MStar_BBSobj = new MStar_BBS();
            Star_BBS starbbsobj = new Star_BBS();
            // The title is not checked; only content, a positive star id and a logged-in user are
            // required.
            if (content != null && starid > 0 && mynumber > 0)
            {
                MStar_BBSobj.BBsTitle = bbstitle;
                MStar_BBSobj.MyNumber = mynumber;
                MStar_BBSobj.StarID = starid;
                // ModifyTime is stored as a date-only string.
                MStar_BBSobj.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd");
                MStar_BBSobj.CountDJ = 1;
                MStar_BBSobj.BBsNr = content;
                if (starbbsobj.InsertInfo(MStar_BBSobj) > 0)
                {
                    MStar_Main mstarmain = new MStar_Main();
                    Star_Main starmain = new Star_Main();
                    mstarmain.ID = starid;
                    // The star's current count is read first and count plus one is written back;
                    // only ID and BBsNum are set on the update model.
                    mstarmain.BBsNum = starmain.GetInfo(starid).BBsNum + 1;
                    starmain.UpdateInfo(mstarmain);
                    Main_UserInfo mainusermod = new Main_UserInfo();
                    MMain_UserInfo mainuserobj = mainusermod.GetInfoByPK(mynumber);
                    // When the user record is missing, the reward is skipped but the response is
                    // still acc.
                    if (mainuserobj != null)
                    {
                        mainuserobj.B_Gem = mainuserobj.B_Gem + 2;
                        mainusermod.UpdateInfo(mainuserobj);
                    }
                    context.Response.Write("acc");
                }
                else
                {
                    context.Response.Write("err");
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
                // false means a new handler instance is created for each request.
                return false;
            }
        }
    }
}
