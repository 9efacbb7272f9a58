using System;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using REX.Common;
using REX.ATimberFraming.Model;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// Type of connection between Edges
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Each non-zero value is a distinct bit, so values can be ORed without overlap.
        /// </summary>
        None = 0,
        LShort = 1,
        LLong = 2,
        V = 4,
        T = 8,
        X = 16
    }
}
