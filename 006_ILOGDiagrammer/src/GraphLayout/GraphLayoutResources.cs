using System;
using System.Collections;
using System.Resources;
using System.Reflection;
namespace ILOG.Diagrammer.GraphLayout
{
    class GraphLayoutResources
    {
        /// <summary>
        /// One manager per prefix, including the fallback ones, so repeated lookups do not rebuild
        /// managers.
        /// </summary>
        private static Hashtable _resourceManagers = new Hashtable();

        internal static ResourceManager GetResourceManager(string prefix)
        {
            ResourceManager r = (ResourceManager)_resourceManagers[prefix];
            if (r == null)
            {
                int index = prefix.IndexOf("Layout");
                // Only prefixes containing Layout after the first character map to a dedicated
                // resource set named prefix + Resources.
                if (index > 0)
                {
                    string CultureAssemblyPrefix = prefix + "Resources";
                    string resourceName = "ILOG.Diagrammer.GraphLayout." + CultureAssemblyPrefix;
                    

                    if (r == null)
                        r = new ResourceManager(resourceName, typeof(GraphLayoutResources).Assembly);
                }

                if (r == null)
                    r = Design.MemberDescriptionsResources.ResourceManager;

                _resourceManagers[prefix] = r;
            }
            return r;
        }

    }
}
