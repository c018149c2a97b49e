/*
 * Plan check that returns true for every combination of its three flags.
 */
namespace ObbeDex.Common
{
    internal class IsPlanValid2
    {
        public static bool IsPlanValid(bool isSupportBulb, bool isCanSetAeMode, bool hasBulbDialSetting)
        {
            var result = true;
            return result;
        }
    }
}
