// Stands in for the outside LTP.Common library (the helper library of the Maticsoft code generator):
// only ConfigHelper.GetConfigInt, as DB_DLL's GetModelByCache calls it.
using System.Configuration;

namespace LTP.Common
{
    public static class ConfigHelper
    {
        /// <summary>
        /// The int appSetting named key (e.g. ModelCache); 0 when it is missing or not a number.
        /// </summary>
        public static int GetConfigInt(string key)
        {
            int result;
            int.TryParse(ConfigurationManager.AppSettings[key], out result);
            return result;
        }
    }
}
