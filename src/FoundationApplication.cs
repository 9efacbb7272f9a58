/*
 * REX application entry that owns a stud framing extension built around itself, sends text lookups
 * to that extension and reports fixed version strings.
 */
using System;
using Autodesk.REX.Framework;

namespace REX.ATimberFraming
{
    public class FoundationApplication : REX.Common.REXApplication
    {
        #region REX members

        private HostApi.StudFramingExtension Extension;

        #endregion

        #region Constructor/Destructor

        public FoundationApplication()
        {
            // The extension is given this application, and GetExtension always returns this same
            // instance.
            Extension = new HostApi.StudFramingExtension(this);
        }

        #endregion

        #region REXApplication Implementation

        public override REX.Common.REXExtension GetExtension()
        {
            return Extension;
        }

        public override string GetText(string Name)
        {
            return GetExtension().OnGetText(Name);
        }

        public override string GetVersion(REXVersionType Version)
        {
            // Program, Map and Profile share version 1.0, and an unknown type yields an empty
            // string.
            switch (Version)
            {
                case REXVersionType.Program:
                case REXVersionType.Map:
                case REXVersionType.Profile:
                    return "1.0";
                case REXVersionType.Engine:
                    return "1.1";
                case REXVersionType.ATawSystem:
                    return "1.5";
                default:
                    return "";
            }
        }

        #endregion

    }
}
