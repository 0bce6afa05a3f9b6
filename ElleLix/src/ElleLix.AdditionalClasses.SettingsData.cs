/*
 * Identifies a desk-phone brand; numbering starts at 1, so the default value 0 matches no brand.
 */
namespace ElleLix
{
    public enum PhonesType 
    { 
        Yealink = 1,
        Grandstream = 2
    }
}
