/*
 * Internal three-value enumeration with implicit values zero to two, so its default is Primary.
 */
using System.Windows.Forms;


namespace KindEnums
{ 
    enum ListKind
    {
        Primary,
        Secondary,
        Tertiary
    }
}
