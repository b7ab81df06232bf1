/*
 * Builds a new ASP.global_asax instance on each call, returned as object.
 */
namespace __ASP {
    internal class FastObjectFactory_app_global_asax {
        
        /// <summary>
        /// Private, so no other type can instantiate this class.
        /// </summary>
        private FastObjectFactory_app_global_asax() {
        }
        
        private static object Create_ASP_global_asax() {
            return new ASP.global_asax();
        }
    }
}
