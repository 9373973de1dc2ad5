/*
 * Shared settings: DEBUG turns on the intermediate list dumps, and BASICDELIMITERS splits text
 * into tokens.
 */
namespace Riptide.Common
{
    public class ScanConstants
    {
        public static bool DEBUG = false;
        public static char[] BASICDELIMITERS = {' ', '\t', '\r', '\n', '"', '-'};
        public ScanConstants()
        {
        }
    }
}
