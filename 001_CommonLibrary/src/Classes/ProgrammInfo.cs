/*
 * Reads the running program's title, product name and version once from its assembly attributes
 * and shares them through a single lazily created instance. Settings file paths, window titles and
 * the welcome step all use it.
 */
using System;
using System.Reflection;

namespace CommonLibrary.Classes
{
    /// <summary>
    /// Title, product code and version of the running program, read from its assembly attributes.
    /// </summary>
    public class ProgrammInfo
    {
        private static ProgrammInfo instance;

        public static ProgrammInfo Instance
        {
            get
            {
                // Created on first use. GetEntryAssembly returns null when the process was started
                // from unmanaged code, so the library's own assembly is then used instead.
                if (instance == null)
                    instance = new ProgrammInfo(Assembly.GetEntryAssembly() ?? typeof(ProgrammInfo).Assembly);
                return instance;
            }
        }

        public string Title { get; private set; }
        public string Product { get; private set; }
        /// <summary>Three numbers, for example "1.2.3".</summary>
        public string Version { get; private set; }

        private ProgrammInfo(Assembly assembly)
        {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            // A missing product attribute falls back to the assembly's simple name, and a missing
            // title falls back to that product, so neither property is left unset.
            Product = product != null ? product.Product : assembly.GetName().Name;
            Title = title != null ? title.Title : Product;
            Version = assembly.GetName().Version.ToString(3);
        }
    }
}
