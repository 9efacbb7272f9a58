// Stand-in for Autodesk's localized-resource managers (Autodesk.Common.AResourcesControl); not Autodesk's code.
// A manager holds the compiled .resources sets of an assembly for one language (main assembly or satellite).
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Autodesk.Common.AResourcesControl
{
    /// <summary>
    /// The localized resource sets of an assembly for one language.
    /// </summary>
    public class CultureManager
    {
        /// <summary>
        /// Loads the resources of <paramref name="assembly"/> for a language id (1 = the default language, otherwise an LCID).
        /// </summary>
        public CultureManager(Assembly assembly, long languageId) : this(assembly, languageId, null) { }

        /// <summary>
        /// Loads the resources of <paramref name="assembly"/> for a culture name (e.g. "en-US").
        /// </summary>
        public CultureManager(Assembly assembly, string cultureName)
        {
            this.assembly = assembly;
            this.cultureName = cultureName;
            Load();
        }

        protected CultureManager(Assembly assembly, long languageId, string modelName)
        {
            this.assembly = assembly;
            this.modelName = modelName;
            cultureName = CultureName(languageId);
            Load();
        }

        /// <summary>
        /// True when resources for the language were found.
        /// </summary>
        public bool Loaded() => sets.Count > 0;

        /// <summary>
        /// (Re)loads the resource sets: the main assembly's for the default language, else the satellite assembly's.
        /// </summary>
        public bool Load()
        {
            sets.Clear();
            Assembly source = assembly;
            if (cultureName == null) return false;
            if (!IsDefault(cultureName))
            {
                try { source = assembly.GetSatelliteAssembly(new CultureInfo(cultureName)); }
                catch (System.Exception) { return false; }
            }
            foreach (string name in source.GetManifestResourceNames())
            {
                if (!name.EndsWith(".resources") || (modelName != null && !name.Contains(modelName))) continue;
                sets.Add(new ResourceSet(source.GetManifestResourceStream(name)));
            }
            return Loaded();
        }

        /// <summary>
        /// The language id; setting it takes effect on the next <see cref="Load"/>.
        /// </summary>
        protected long LanguageId
        {
            set => cultureName = CultureName(value);
        }

        private static string CultureName(long id)
        {
            if (id == 1) return "en-US";
            try { return new CultureInfo((int)id).Name; }
            catch (System.Exception) { return null; }
        }

        private static bool IsDefault(string name) => name.Length == 0 || name.StartsWith("en");

        private readonly Assembly assembly;
        private readonly string modelName;
        private string cultureName;
        private readonly List<ResourceSet> sets = new List<ResourceSet>();
    }

    /// <summary>
    /// The resource manager of one resource model (e.g. "res") of an assembly.
    /// </summary>
    public class Manager : CultureManager
    {
        public Manager(Assembly assembly, long language, string modelName) : base(assembly, language, modelName) { }

        /// <summary>
        /// The language id; call <see cref="CultureManager.Load"/> after changing it.
        /// </summary>
        public long Language
        {
            set => LanguageId = value;
        }
    }
}
