/*
 * Reads list options from the query string. Gameid, type and MyNumber are parsed lazily into
 * cached integer properties. On first load, _odb takes the raw Obd value or defaults to "asc".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.PublicControl
{
    public partial class BBsList : System.Web.UI.Page
    {
        /// <summary>
        /// -1 means "not parsed yet". TryParse writes 0 on failure, so "Gameid=abc" or a missing
        /// key caches 0 and later reads skip parsing. Type and Mynumber follow the same rule.
        /// </summary>
        protected int _Gid = -1;
        protected virtual int Gid
        {
            get
            {
                if (_Gid == -1)
                {
                    int.TryParse(Request.QueryString["Gameid"], out _Gid);
                }
                return _Gid;
            }
            set { _Gid = value; }
        }
        protected int _Type = -1;
        protected virtual int Type
        {
            get
            {
                if (_Type == -1)
                {
                    int.TryParse(Request.QueryString["type"], out _Type);
                }
                return _Type;
            }
            set { _Type = value; }
        }
        protected int _Mynumber = -1;
        protected virtual int Mynumber
        {
            get
            {
                if (_Mynumber == -1)
                {
                    int.TryParse(Request.QueryString["MyNumber"], out _Mynumber);
                }
                return _Mynumber;
            }
            set { _Mynumber = value; }
        }
        public string _odb = "asc";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["Obd"] != null)
                {
                    // Any Obd value, not only asc or desc, is stored exactly as given.
                    _odb = Request.QueryString["Obd"];
                }
                else
                {
                    _odb = "asc";
                }

            }
        }
    }
}
