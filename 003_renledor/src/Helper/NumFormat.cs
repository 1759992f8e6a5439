/*
 * Turns question numbers into Chinese numerals.
 */
namespace renledor.Helper
{
    /// <summary>
    /// 数字格式转换：把题号转换为中文数字
    /// </summary>
    public class NumFormat
    {
        private static readonly string[] ChnDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        /// <summary>
        /// 把1至99的数字转换为中文数字，如"12"转换为"十二"
        /// </summary>
        /// <param name="num">数字字符串</param>
        /// <returns>中文数字</returns>
        public string NumToChn(string num)
        {
            // Only 0 to 99 map to numerals; text that is not a number makes int.Parse throw.
            int n = int.Parse(num);
            if (n < 10)
            {
                return ChnDigits[n];
            }
            // For example, 12 gives "" + 十 + 二 = 十二, 20 gives 二 + 十 + "" = 二十, and 35 gives 三十五.
            return (n >= 20 ? ChnDigits[n / 10] : "") + "十" + (n % 10 > 0 ? ChnDigits[n % 10] : "");
        }
    }
}
