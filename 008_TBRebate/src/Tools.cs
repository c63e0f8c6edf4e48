using System.Text;

namespace TBRebate
{
    public static class Tools
    {
        /// <summary>
        /// The text's length with a Chinese character counted as two, as Taobao counts a title.
        /// </summary>
        public static int GetStringLength(string text)
        {
            return Encoding.GetEncoding("GBK").GetByteCount(text ?? string.Empty);
        }
    }
}
