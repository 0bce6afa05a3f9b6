/*
 * Declares an empty internal settings class with no members.
 */
namespace ElleLix.SettingsData
{
    class SettingsConstants
    {
    }
}
