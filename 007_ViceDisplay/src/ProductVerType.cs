/*
 * Enumerates product editions with explicit values 0 through 13, so each name keeps a fixed
 * integer.
 */
namespace ViceDisplay
{
    public enum ProductVerType
    {
        ZM9 = 0,
        BALV3 = 1,
        FSV9 = 2,
        YYTV3 = 3,
        BAKEV9 = 4,
        TDLS = 5,
        TDCY = 6,
        HBPOSEV9 = 7,
        EBEAUTY5 = 8,
        ISSYYTPROV3 = 9,
        STOREV8 = 10,
        SXPOS8 = 11,
        ESHOP5 = 12,
        DEBUG = 13,
    }
}
