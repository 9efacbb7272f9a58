/*
 * Stud role values, each a distinct power of two, so several roles can be combined into one value
 * and tested with bitwise AND.
 */
using System;
using REX.Common;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// Wall Stud Type
    /// </summary>
    public enum StudType
    {
        None = 0,


        Top = 1,
        Left = 2,
        Right = 4,
        Bottom = 8,

        Main = 16,
        Intermediate = 32,
        Horizontal = 64,

        /// <summary>
        /// Opening-related roles take bits 7 through 18, values 128 to 262144.
        /// </summary>
        TopOpening = 128,
        BottomOpening = 256,
        LeftOpeningBottom = 512,
        RightOpeningBottom = 1024,
        LeftOpeningMiddle = 2048,
        RightOpeningMiddle = 4096,
        LeftOpeningTop = 8192,
        RightOpeningTop = 16384,

        MainOpeningTop = 32768,
        IntermediateOpeningTop = 65536,
        MainOpeningBottom = 131072,
        IntermediateOpeningBottom = 262144,
        
        FreePosition = 524288,


        KingStudWindow = 1048576,
        KingStudDoor = 2097152
    }
}
