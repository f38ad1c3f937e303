/*
 * Hands out one ProjResourceMgr per assembly, keyed by the assembly's simple name and created on
 * first request, so that each assembly of a larger project looks up its strings through its own
 * manager. The Instance property and the static GetString helpers pass the calling assembly, so
 * callers never name an assembly themselves. SetDefaultCulture works apart from the cache. It
 * writes the given culture into private static fields of CultureInfo by reflection, trying two
 * sets of field names and ignoring whichever set fails.
 */
namespace DorteVel.Localization
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Resources;
    using System.Globalization;
    using System.Reflection;


    /// <summary>
    /// Factory that supports multiple Assemblies
    /// This allows a bigger project to be split into multiple Assemblies
    /// that can all be localized
    /// </summary>
    public sealed class ProjResourceMgrFact
    {
        #region Constructors

        private ProjResourceMgrFact()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Resolves the manager of the assembly whose code reads this property, not of the assembly
        /// that declares this factory.
        /// </summary>
        public static ProjResourceMgr Instance 
        {
            get
            {
                Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
                return GetInstance(assembly);
            }
        }
        #endregion

        #region Public Methods

        public static ProjResourceMgr GetInstance(Assembly assembly)
        {
            ProjResourceMgr projResMgr = null;

            // Lookup and creation share one lock. Two threads asking for the same assembly at once
            // therefore get the same manager, and the second thread does not reach Add with a key
            // already present.
            lock (SyncRoot)
            {
                InstanceDict.TryGetValue(assembly.GetName().Name, out projResMgr);

                if (projResMgr == null)
                {
                    projResMgr = new ProjResourceMgr(assembly);
                    // Add new instance
                    InstanceDict.Add(projResMgr.AssemblyName, projResMgr);
                }
            }

            return projResMgr;
        }

        /// <summary>
        /// Both helpers look up the key in the resources of the calling assembly. The same key can
        /// therefore yield different text from different assemblies.
        /// </summary>
        public static String GetString(String key)
        {
            return GetInstance(Assembly.GetCallingAssembly()).GetString(key);
        }
        
        public static String GetDotNetGeneratedString(String key)
        {
            return GetInstance(Assembly.GetCallingAssembly()).GetDotNetGeneratedString(key);
        }



        /// <summary>
        /// Set the Current Culture
        /// 
        /// Directly sets some internal variables to reset culture
        /// </summary>
        /// <param name="culture"></param>
        public static void SetDefaultCulture(CultureInfo culture)
        {
            Type type = typeof(CultureInfo);
            // Each try block sets one pair of private static fields. If a field is missing on the
            // running runtime, InvokeMember throws and the empty catch swallows the error, so only
            // the pair that exists is set.
            try // .NET 1.1
            {
                type.InvokeMember("s_userDefaultCulture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField, null, culture, new object[] { culture });
                type.InvokeMember("s_userDefaultUICulture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField, null, culture, new object[] { culture });
            }
            catch
            {
            }
            try // .NET 2.0
            {
                type.InvokeMember("m_userDefaultCulture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField, null, culture, new object[] { culture });
                type.InvokeMember("m_userDefaultUICulture", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField, null, culture, new object[] { culture });
            }
            catch
            {
            }
        }

        #endregion
     
        #region Private Members

        /// <summary>
        /// Read and changed only inside the lock on SyncRoot.
        /// </summary>
        static private volatile Dictionary<string, ProjResourceMgr> InstanceDict = new Dictionary<string, ProjResourceMgr>();

        private static readonly object SyncRoot = new Object();

        #endregion
    }
}
