using System;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using Autodesk.Common.AResourcesControl;

namespace Localization
{
    /// <summary>
    /// Caches one CultureManager shared by the id and name lookups. Loading by either replaces it
    /// for both.
    /// </summary>
    internal class CultureHelper
    {
        public static Assembly GetAssembly()
        {
            // Without SetAssembly, resources come from the assembly running this code.
            if (CultureHelper.assembly == null)
            {
                return Assembly.GetExecutingAssembly();
            }
            return CultureHelper.assembly;
        }

        public static void SetAssembly(Assembly assembly)
        {
            CultureHelper.assembly = assembly;
        }

        public static CultureManager GetManager()
        {
            return CultureHelper.manager;
        }

        /// <summary>
        /// Reloads only when the id changes. Otherwise it returns the cached manager as is, even
        /// one loaded by name since.
        /// </summary>
        public static CultureManager GetManagerById(long language)
        {
            if (language != CultureHelper.managerId)
            {
                CultureHelper.managerId = language;
                return CultureHelper.LoadManagerById(language);
            }
            if (ReferenceEquals(CultureHelper.manager, null))
            {
                CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), language);
                if (!CultureHelper.manager.Loaded())
                {
                    // Id 1 is the fallback when the requested language does not load.
                    CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), 1L);
                }
            }
            return CultureHelper.manager;
        }

        public static CultureManager LoadManagerById(long language)
        {
            CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), language);
            if (!CultureHelper.manager.Loaded())
            {
                CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), 1L);
            }
            return CultureHelper.manager;
        }

        public static CultureManager GetManagerByName(string culture)
        {
            // Also reloads whenever the cached name differs from the thread's UI culture. Asking
            // for "fr-FR" while the thread is "en-US" reloads on every call.
            if (culture != CultureHelper.managerName || CultureHelper.managerName != Thread.CurrentThread.CurrentUICulture.Name)
            {
                CultureHelper.managerName = culture;
                return CultureHelper.LoadManagerByName(culture);
            }
            if (ReferenceEquals(CultureHelper.manager, null))
            {
                CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), culture);
                if (!CultureHelper.manager.Loaded())
                {
                    CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), "en-US");
                }
            }
            return CultureHelper.manager;
        }

        public static CultureManager LoadManagerByName(string culture)
        {
            CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), culture);
            if (!CultureHelper.manager.Loaded())
            {
                CultureHelper.manager = new CultureManager(CultureHelper.GetAssembly(), "en-US");
            }
            return CultureHelper.manager;
        }

        public static void SetCulture(string culture)
        {
            // Saves first so RestoreCulture can undo this. A second SetCulture overwrites the
            // saved pair, so calls do not nest.
            CultureHelper.savedUICulture = Thread.CurrentThread.CurrentUICulture;
            CultureHelper.savedCulture = Thread.CurrentThread.CurrentCulture;
            // An unknown name throws here, after the saved values are replaced but before the
            // thread's cultures change.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        }

        public static void RestoreCulture()
        {
            // Call only after SetCulture; before that, the saved values are null.
            Thread.CurrentThread.CurrentUICulture = CultureHelper.savedUICulture;
            Thread.CurrentThread.CurrentCulture = CultureHelper.savedCulture;
        }

        /// <summary>
        /// Computed once. If the system LCID gives no culture, the thread culture at that moment is
        /// cached instead and kept.
        /// </summary>
        public static CultureInfo GetSystemCulture()
        {
            if (systemCulture == null)
            {
                try
                {
                    systemCulture = new CultureInfo((int)CultureHelper.GetSystemDefaultLCID());
                }
                catch (Exception)
                {
                    systemCulture = Thread.CurrentThread.CurrentCulture;
                }
            }
            return CultureHelper.systemCulture;
        }

        public static CultureInfo GetSystemUICulture()
        {
            if (systemUICulture == null)
            {
                try
                {
                    systemUICulture = new CultureInfo((int)GetSystemDefaultLCID());
                }
                catch (Exception)
                {
                    systemUICulture = Thread.CurrentThread.CurrentUICulture;
                }
            }
            return CultureHelper.systemUICulture;
        }

        public CultureHelper()
        {
        }

        /// <summary>
        /// The LCID comes back in an IntPtr and is cast to int by the callers.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLCID")]
        private static extern IntPtr GetSystemDefaultLCID();

        private static Assembly assembly;

        private static CultureManager manager;

        /// <summary>
        /// Starts at -1 so the first GetManagerById call always loads.
        /// </summary>
        private static long managerId = -1L;

        private static string managerName = "";

        private static CultureInfo systemUICulture = null;

        private static CultureInfo systemCulture = null;

        private static CultureInfo savedUICulture = null;

        private static CultureInfo savedCulture = null;
    }
}
