namespace ElleLix
{
    /// <summary>
    /// Modifier flags of the Win32 RegisterHotKey call.
    /// </summary>
    public enum HOT_KEY_MODIFIERS
    {
        MOD_ALT = 1,
        MOD_CONTROL = 2,
        MOD_SHIFT = 4,
        MOD_WIN = 8
    }
}
