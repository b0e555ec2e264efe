using System;
using System.IO;
using System.Reflection;

namespace App
{
    internal sealed partial class AssemblyResolver
    {
        /// <summary>
        /// Loads a referenced assembly from the program folder.
        /// </summary>
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string path = LayoutHelper.GetProgramDirectory() + new AssemblyName(args.Name).Name + ".dll";
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        /// <summary>
        /// Resources are looked up in the executing assembly.
        /// </summary>
        private static Assembly ResolveResource(object sender, ResolveEventArgs args)
        {
            return loadedAssembly;
        }

        private static string GetAssemblyName(Assembly assembly)
        {
            return assembly.FullName;
        }
    }
}
