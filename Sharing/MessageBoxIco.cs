/*
 * Lists message box icon kinds with fixed numbers; one alias shares forbidden's value.
 */
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Web;
using System.Web.Caching;

namespace Sharing
{
    public enum MessageBoxIco
    {
        error = 1,
        info = 2,
        warning = 3,
        forbidden = 4,
        stop = 5,
        /// <summary>
        /// Gets 6, one past stop.
        /// </summary>
        blank,
        // 019 N25Safe names the no-rights icon thus.
        Permissions = forbidden
    }
}
