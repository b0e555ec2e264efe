using App;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Registers ResolveEventHandlers for the current AppDomain and loads the assembly
    /// whose name is taken from the executing assembly.
    /// </summary>
    internal sealed partial class AssemblyResolver
    {
        // The assembly loaded in the static constructor
        static readonly Assembly loadedAssembly;

        /// <summary>
        /// Static constructor. Executed first time this class is used by the caller.
        /// </summary>
        static AssemblyResolver()
        {
            // Register the resolve event handlers in the current AppDomain.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(
                ResolveAssembly);
            // Both handlers are registered before Assembly.Load below, so a dependency that load
            // cannot find can already be resolved by them.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(
            ResolveResource);

            Assembly ExecAssembly = Assembly.GetExecutingAssembly();
            // The name to load is derived from the executing assembly.
            string assemblyName = GetAssemblyName(ExecAssembly);
            // Load the assembly by the determined name
            loadedAssembly = Assembly.Load(assemblyName);

        }

    }
}
