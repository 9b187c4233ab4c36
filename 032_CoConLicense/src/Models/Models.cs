using System.Collections.Generic;
using System.ServiceModel;

namespace CoCon.License.Models
{
    /// <summary>
    /// License info
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// Expiration date 
        /// </summary>
        public string ExpDate { get; set; }
        
        /// <summary>
        /// List of modules
        /// </summary>
        public List<Module> Modules { get; set; }
    }

    /// <summary>
    /// License module
    /// </summary>
    public class Module
    {
        /// <summary>
        /// Name of module
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// List of parameters
        /// </summary>
        public List<ModuleParameter> Parameters { get; set; }
    }

    /// <summary>
    /// Module parameter
    /// </summary>
    public class ModuleParameter
    {
        /// <summary>
        /// Parameter name
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Parameter value
        /// </summary>
        public string Value { get; set; }
    }
}
