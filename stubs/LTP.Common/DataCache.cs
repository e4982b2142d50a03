// Stands in for the outside LTP.Common library (the helper library of the Maticsoft code generator):
// only DataCache.GetCache/SetCache, as DB_DLL's GetModelByCache calls them, over the ASP.NET cache.
using System;
using System.Web;
using System.Web.Caching;

namespace LTP.Common
{
    public static class DataCache
    {
        public static object GetCache(string CacheKey)
        {
            return HttpRuntime.Cache[CacheKey];
        }

        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            HttpRuntime.Cache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }
    }
}
