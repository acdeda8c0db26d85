/*
 * Discovers plugins by loading every .dll in one folder and instantiating each type that
 * implements T and carries the Tattr attribute. The constructor hooks an AppDomain AssemblyResolve
 * handler so dependencies of those plugins can be found in the same folder. Update rebuilds
 * Plugins from scratch, and a failure for one file or one type is logged and skipped rather than
 * stopping the scan.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lanrilio
{
    public class PluginLoader<T, Tattr>
        where Tattr : Attribute
    {
        public PluginLoader(string pluginFolder)
        {
            // Registered before any loading, so the handler is in place when plugin dependencies
            // are requested.
            AppDomain.CurrentDomain.AssemblyResolve += currentDomainAssemblyResolve;

            Plugins = new List<T>();
            this.pluginFolder = pluginFolder;
        }

        public List<T> Plugins { get; protected set; }

        public void Update()
        {
            // Cleared first, so a missing folder leaves the list empty rather than stale.
            Plugins.Clear();

            if(!Directory.Exists(pluginFolder))
            {
                logger.Error("Plugin folder '" + (pluginFolder ?? "NULL") + "' does not exist. Skipping loading of plugins.");
                return;
            }

            foreach (Assembly assembly in getAssemblies(pluginFolder))
            {
                try
                {
                    foreach (TypeInfo info in assembly.DefinedTypes)
                    {
                        try
                        {
                            // GetInterfaces lists only interfaces, so T has to be an interface for
                            // any type to match.
                            if (info.GetInterfaces().Contains(typeof(T)))
                            {
                                // Matches Tattr's exact type; an attribute derived from Tattr does
                                // not qualify.
                                if (info.CustomAttributes.Any(attr => attr.AttributeType == typeof(Tattr)))
                                {
                                    // Needs a public parameterless constructor; abstract types and
                                    // others that fail here are caught below and logged.
                                    Plugins.Add((T)Activator.CreateInstance(info.AsType()));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, "Error loading plugin '" + (info?.FullName ?? "NULL") + "' from '" + (assembly?.FullName ?? "NULL") + "'. See inner exception for more details.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error loading assembly '" + (assembly?.FullName ?? "NULL") + "'. See inner exception for more details.");
                }
            }
        }

        protected string pluginFolder;

        private List<Assembly> getAssemblies(string path)
        {
            List<Assembly> assemblies = new List<Assembly>();
            // Only the top level of the folder is searched.
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    // LoadFile does not probe the file's folder for dependencies, which is why
                    // currentDomainAssemblyResolve is needed.
                    Assembly asm = Assembly.LoadFile(file);
                    if(asm != null)
                    {
                        assemblies.Add(asm);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not load assembly in " + (file ?? "NULL") + ".");
                }
            }
            return assemblies;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        private Assembly currentDomainAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // These platform assemblies are declined straight away, without any search.
            if (args?.Name == "Xamarin.iOS")
            {
                return null;
            }

            if (args?.Name == "Mono.Android")
            {
                return null;
            }

            Assembly loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName == args.Name) ??
                AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly =>
                    assembly.FullName.Contains(",")
                    && (args.Name.Contains(','))
                    ? assembly.FullName.Substring(0, assembly.FullName.IndexOf(','))
                    == args.Name.Substring(0, args.Name.IndexOf(','))
                    : assembly.FullName == args.Name);

            if (loadedAssembly != null)
            {
                return loadedAssembly;
            }

            AssemblyName assemblyName = new AssemblyName(args.Name);

            // Requests for XmlSerializer and satellite resource assemblies get null, without
            // searching the folder or logging.
            if (assemblyName.Name.EndsWith(".xmlserializers", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (assemblyName.Name.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Picks the first .dll whose assembly simple name matches case-insensitively, whatever
            // its version.
            string asmToCheck = !Directory.Exists(pluginFolder) ? null : Directory.EnumerateFiles(pluginFolder, "*.dll")
                            .FirstOrDefault(file => checkHasAssembly(file, assemblyName));

            if (asmToCheck != null)
            {
                // LoadFrom, unlike LoadFile, lets the runtime probe the plugin folder for this
                // assembly's own dependencies.
                return Assembly.LoadFrom(asmToCheck);
            }

            ApplicationException applicationException = new ApplicationException("Assembly " + (args?.Name ?? "NULL") + " not found");
            logger.Error(applicationException, "Could not resolve assembly.");

            return null;
        }

        private static bool checkHasAssembly(string file, AssemblyName assemblyName)
        {
            try
            {
                // GetAssemblyName reads the file's metadata without loading it into the domain.
                return assemblyName.Name.Equals(AssemblyName.GetAssemblyName(file).Name, StringComparison.OrdinalIgnoreCase);
            }
            catch (BadImageFormatException)
            {
                //Ignore.
                return false;
            }
            catch (Exception ex)
            {
                // Other read failures are logged, while native DLLs, which raise
                // BadImageFormatException, are skipped without a log entry.
                logger.Error(ex, "Error loading assembly " + (file ?? "NULL"));
                return false;
            }
        }
    }
}
