namespace ElleLix
{
    /// <summary>
    /// Modifier flags of the Win32 RegisterHotKey call.
    /// </summary>
    public enum HOT_KEY_MODIFIERS
    {
        MOD_CONTROL = 2
    }
}
