/*
 * Keeps one loaded component per file name under the components folder, handing each caller a new
 * CydevioComponent built from the cached one rather than the cached instance.
 */
using System.Collections.Generic;
using System.IO;

namespace ObdeNia.Solution
{
    public class ComponentCache
    {
        private static Dictionary<string, CydevioComponent> Cache =
            new Dictionary<string, CydevioComponent>();

        public static CydevioComponent GetComponent(string fname)
        {
            if (Cache.ContainsKey(fname))
                return new CydevioComponent(Cache[fname]);
            else
            {
                // Once the count passes Glob.ComponentCacheSize the whole cache is dropped, not
                // only the oldest entry.
                if (Cache.Count > Glob.ComponentCacheSize)
                    Cache.Clear();

                string path = Path.Combine(Glob.ComponentsPath, fname);
                CydevioComponent kc = new CydevioComponent(path);
                Cache.Add(fname, new CydevioComponent(kc));
                return new CydevioComponent(kc);
            }
        }

        public static void Clear()
        {
            Cache.Clear();
        }
    }
}
