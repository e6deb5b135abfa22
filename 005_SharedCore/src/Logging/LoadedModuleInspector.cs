using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Tells which assemblies the process has loaded.
    /// </summary>
    public static class LoadedModuleInspector
    {
        /// <summary>
        /// Gets the name and version of each assembly loaded in the current application domain.
        /// </summary>
        /// <returns>"Name Version" of each assembly, sorted by name.</returns>
        public static IList<string> GetModuleDetails()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetName())
                .OrderBy(name => name.Name, StringComparer.OrdinalIgnoreCase)
                .Select(name => $"{name.Name} {name.Version}")
                .ToList();
        }
    }
}
