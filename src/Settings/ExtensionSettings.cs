using System.Xml;
using REX.Common;

namespace Settings
{
    internal sealed class ExtensionSettings : REXExtensionSettings
    {
        public ExtensionSettings(REXExtension Ext) : base(Ext)
        {
        }

        /// <summary>
        /// Accepts every node without reading it, so parsing never fails.
        /// </summary>
        public override bool OnParse(XmlNode e)
        {
            return true;
        }
    }
}
