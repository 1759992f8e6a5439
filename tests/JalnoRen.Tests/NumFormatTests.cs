/*
 * Checks that renledor's NumFormat turns the digit strings "1" to "15" into Chinese numerals,
 * including the 十-prefixed forms from eleven on.
 */
using renledor.Helper;
using Xunit;

namespace JalnoRen.Tests
{
    public class NumFormatTests
    {
        [Fact]
        public void QuestionNumbersOneToFifteenInChinese()
        {
            string[] expected = { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五" };
            var format = new NumFormat();
            for (int i = 1; i <= 15; i++)
            {
                Assert.Equal(expected[i - 1], format.NumToChn(i.ToString()));
            }
        }
    }
}
