/*
 * Checks the group BregexStr returns, and its empty answer when nothing matches or the group is
 * missing.
 */
using Xunit;

namespace tests
{
    public class regexStrTest
    {
        [Fact]
        public void BregexStrGivesGroupOfFirstMatchOrEmpty()
        {
            regexStr.regexStr regex = new regexStr.regexStr();
            // Expecting "7" here means ^ matches after a newline and letter case is ignored.
            Assert.Equal("7", regex.BregexStr("<p>\n<B ID=7>\n<b id=8>", "^<b id=(\\d+)>", 1));
            Assert.Equal("", regex.BregexStr("<p> <b id=7>", "^<b id=(\\d+)>", 1));
            Assert.Equal("", regex.BregexStr("<b id=7>", "<b id=(\\d+)>", 2));
        }
    }
}
