/*
 * Hotkey modifiers as single bits that combine by OR, e.g. Control | Shift is 6; the values equal
 * the Win32 MOD_ flags.
 */
namespace ElleLix
{
    using System.Windows.Forms;

    public enum KeyModifier
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        WinKey = 8
    }
}
