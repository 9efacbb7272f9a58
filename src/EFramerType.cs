using System;

namespace REX.ATimberFraming
{
    /// <summary>
    /// Type of framer
    /// </summary>
    public enum EFramerType
    {
        /// <summary>
        /// All the elements are generated according to MiTek roles and tolerances (1/8")
        /// </summary>
        MiTek = 1,
        /// <summary>
        /// All the roles are same as MiTek except the all the critical dimentions - which are more accurate 
        /// </summary>
        Regular = 2
    }
}
