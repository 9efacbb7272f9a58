/*
 * Two-value internal enumeration numbered from one, so its default, zero, names no member.
 */
using System.Windows.Forms;

namespace Enumerations
{
    enum Option
    {
        Primary = 1,
        Secondary = 2
    }
}
