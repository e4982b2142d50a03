/*
 * Reads the current user's id, type and name from request cookies when an instance is created, and
 * exposes them as strings. A value becomes an empty string when its cookie is absent, so callers
 * can test for "" rather than null. The values are a snapshot: setting them changes only this
 * object, not the cookies.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace OnLineTest_quanxian
{
    public class GetUser
    {
        /// <summary>
        /// This field is public and is also wrapped by UserId, so both read and write the same
        /// value.
        /// </summary>
        public string _UserId;

        public string _UserType;

        public string _UserName;



        public string UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                this._UserId = value;
            }
        }

        public string UserType
        {
            get
            {
                return this._UserType;
            }
            set
            {
                this._UserType = value;
            }
        }

        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
            }

        }
        public GetUser()
        {

            // The current request's handler must be a Page, because the cookies are read through
            // page.Request.
            Page page = HttpContext.Current.Handler as Page;
            if (page.Request.Cookies["UserId"] != null)
            {
                _UserId = page.Request.Cookies["UserId"].Value;
            }
            else
            {
                _UserId = "";
            }

            // The cookie key here is spelled "Usertype", unlike the property name.
            if (page.Request.Cookies["Usertype"] != null)
            {
                _UserType = page.Request.Cookies["Usertype"].Value;
            }
            else
            {
                _UserType = "";
            }

            if (page.Request.Cookies["UserName"] != null)
            {
                _UserName = page.Request.Cookies["UserName"].Value;
            }
            else
            {
                _UserName = "";
            }

        }
    }
}
