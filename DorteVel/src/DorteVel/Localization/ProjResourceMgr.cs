/*
 * Looks up localized strings for one assembly. The constructor finds the single embedded resource
 * whose name contains ".Properties.LocalizationResources", turns that name into a base name and
 * builds a ResourceManager over it. GetString and GetDotNetGeneratedString both read through that
 * manager. A failure while building the manager reaches the caller as an IOException naming the
 * assembly.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Linq;
using System.IO;

namespace DorteVel.Localization
{
    public class ProjResourceMgr
    {
        //----------------------------------------------------------------------------------------
        // CONSTANTS
        //
        private const string KEY_START_CHAR = "@";
        private const string CSHARP_GENERATED_PREFIX = "CSharpGenerated_";
        private const string LOCALIZATION_RESOURCES_PATH = ".Properties.LocalizationResources";
        private const string COMPILED_RESOURCES_EXTENSION = ".resources";
        /// <summary>
        /// {0} is filled with assembly.GetName(), which formats as the assembly's full display
        /// name.
        /// </summary>
        private const string COULD_NOT_FIND_LOCALIZED_RESOURCES_ERROR = "Could not find localized resources for the assembly {0} " +
                                                                        "Please ensure the application is installed properly and try again.";

        //----------------------------------------------------------------------------------------
        // FIELDS
        //
        private Assembly localAssembly;
        private ResourceManager resourceManager;

        //----------------------------------------------------------------------------------------
        // CONSTRUCTORS
        //
        public ProjResourceMgr(Assembly assembly)
        {
            this.localAssembly = assembly;

            // Unpack the resource name
            //--------------------------
            String[] resourceNames = assembly.GetManifestResourceNames();

            // Single throws if no resource name contains the path, or if more than one does. This
            // runs before the try, so that exception reaches the caller unchanged rather than as
            // an IOException.
            String resourceFileName = (from p in assembly.GetManifestResourceNames()
                                       where p.Contains(LOCALIZATION_RESOURCES_PATH)
                                       select p).Single();
            

            try
            {
                if (!resourceFileName.Equals(String.Empty))
                {
                    if (resourceFileName.EndsWith(COMPILED_RESOURCES_EXTENSION))
                    {
                        // ResourceManager wants the base name without the extension, so
                        // "X.Properties.LocalizationResources.resources" becomes
                        // "X.Properties.LocalizationResources". Replace removes every occurrence
                        // of ".resources", not only the trailing one.
                        resourceFileName = resourceFileName.Replace(COMPILED_RESOURCES_EXTENSION, String.Empty);
                    }

                    this.resourceManager = new ResourceManager(resourceFileName, this.localAssembly);
                }
                else
                {
                    throw new IOException(string.Format(COULD_NOT_FIND_LOCALIZED_RESOURCES_ERROR, assembly.GetName()));
                }
            }
            catch (Exception)
            {
                // Any failure in the try, including the IOException from the else branch, is
                // replaced by one IOException with the same message.
                throw new IOException(string.Format(COULD_NOT_FIND_LOCALIZED_RESOURCES_ERROR, assembly.GetName()));
            }
        }

        //----------------------------------------------------------------------------------------
        // PROPERTIES
        //
        /// <summary>
        /// Gets the name of the assembly.
        /// </summary>
        /// <value>The name of the assembly.</value>
        public String AssemblyName
        {
            get
            {
                return this.localAssembly.GetName().Name;
            }
        }

        //----------------------------------------------------------------------------------------
        // PUBLIC METHODS
        //
        /// <summary>
        /// Gets the class localized string, for this key
        /// </summary>
        public String GetString(String key)
        {
            String value = String.Empty;

            try
            {
                // ResourceManager.GetString returns null for a key it doesn't have, so callers can
                // receive null. Only an exception makes this method return the key itself.
                value = this.resourceManager.GetString(key);
            }
            catch (Exception)
            {
                // If an exception is thrown, return the same string to prevent field from being translated but empty
                value = key;
            }
            return value;
        }

        public String GetDotNetGeneratedString(String key)
        {
            StringBuilder keyBuilder = new StringBuilder();

            keyBuilder.Append(KEY_START_CHAR);
            keyBuilder.Append(CSHARP_GENERATED_PREFIX);
            keyBuilder.Append(key);

            // For key "Title" the lookup key is "@CSharpGenerated_Title". Unlike GetString, this
            // method catches no exceptions, and a missing key gives null.
            return this.resourceManager.GetString(keyBuilder.ToString());
        }

    }
}
