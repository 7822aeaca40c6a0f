/*
 * Shared length limits: 36 for keys, 50 for descriptions, values and common keys, and 4000 for
 * common values.
 */
namespace TorsaRen.Extend
{
    public static class ExSunna
    {
        public const int cKeyLen = 36;
        public const int cDescriptionLen = 50;
        public const int cValueLen = 50;
        public const int cCommKeyLen = 50;
        public const int cCommValueLen = 4000;
    }
}
