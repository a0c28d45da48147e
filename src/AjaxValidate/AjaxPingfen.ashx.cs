/*
 * AJAX endpoint that stores one user's score for a game. The score and game id come from the
 * posted form and the user from session. The plain-text reply is "have" if that user already rated
 * the game, "acc" or "err" for the insert outcome, and "nologin" when the session has no user
 * number.
 */
using System;
using System.Data;
using System.Web;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex.AjaxValidate
{
    public class AjaxPingfen: IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            Game_Star gm = new Game_Star();
            MGame_Star modelGame_Star;

            // Convert.ToInt32 turns an absent field into 0 but throws on non-numeric text.
            int pinfen = Convert.ToInt32(context.Request.Form["Pinfeng"]);
            int usernumber = Convert.ToInt32(context.Session["UserNumber"]);
            int gameid = Convert.ToInt32(context.Request.Form["gameid"]);

            DataTable dt;

            // A missing or zero score returns an empty body. This is checked before the login
            // test, so it takes priority over "nologin".
            if (pinfen > 0)
            {
                if (usernumber > 0)
                {
                    dt = gm.GetListInfo(1, "", "GameId='" + gameid+"' and UserNumber=" + usernumber, "");

                    if (dt.Rows.Count > 0)
                    {
                        context.Response.Write("have");
                    }
                    else
                    {
                        modelGame_Star = new MGame_Star();
                        modelGame_Star.UserNumber=usernumber;
                        modelGame_Star.GameScore = pinfen;
                        modelGame_Star.GameId = gameid;


                        if (gm.InsertInfo(modelGame_Star) > 0)
                        {
                            context.Response.Write("acc");
                        }
                        else
                        {
                            context.Response.Write("err");
                        }
                    }
                }
                else
                {
                    context.Response.Write("nologin");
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
