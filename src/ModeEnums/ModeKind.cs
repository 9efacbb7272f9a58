/*
 * Internal five-value enumeration with implicit values zero to four, so its default is Primary.
 */
using System.Windows.Forms;

namespace ModeEnums
{
    enum ModeKind
    {
        Primary,
        Secondary,
        Tertiary,
        Quaternary,
        Quinary
    }

   
}
