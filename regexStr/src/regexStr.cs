/*
 * Returns the text of one capture group from the first case-insensitive, multiline regex match in
 * the input.
 */
using System.Text.RegularExpressions;
namespace regexStr
{
    public class regexStr
    {
        public string BregexStr(string htmlStr, string regexStr, int groupC)
        {
            Match regexMatch = Regex.Match(htmlStr, regexStr
                                    , RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // An absent match or out-of-range group number yields an empty string.
            return regexMatch.Groups[groupC].Value;


        }
    }
}
