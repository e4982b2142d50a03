using System;
using System.Configuration;
using System.Reflection;
using System.Web;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>
    /// Under Mono, the first use of HttpRuntime (its Cache, an HttpContext) swaps the process's
    /// configuration for a web one that, outside a hosted site, finds no web.config and so no
    /// appSettings. Before any test runs, this starts HttpRuntime once and puts the tests' own
    /// configuration (Tests.dll.config) back.
    /// </summary>
    static class WebRuntime
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void KeepTestConfig()
        {
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object own = ConfigurationManager.AppSettings == null ? null : system.GetValue(null);
            object cache = HttpRuntime.Cache;
            system.SetValue(null, own);
        }
    }
}
