using System;
using System.Collections.Generic;

using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Services.Common.Services
{
    /// <summary>
    /// Hands out the one shared service registered for each service type.
    /// </summary>
    public static class ServiceFactory
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        static ServiceFactory()
        {
            services[typeof(IModuleTreeService)] = new ModuleTreeService();
        }

        /// <summary>
        /// Returns the service registered for T.
        /// </summary>
        public static T GetService<T>()
        {
            return (T)services[typeof(T)];
        }
    }
}
