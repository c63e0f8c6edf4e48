/*
 * Plain data for one poster control: name, position, size, visibility and tag, plus text font,
 * colour and dimensions.
 */
using System.Drawing;

namespace UserFission.Entitys
{
    /// <summary>
    /// 海报上的一个控件：位置、大小、文字与字体
    /// </summary>
    public class Controls
    {
        public string C_Name { get; set; }
        public Point C_Point { get; set; }
        public Size C_Size { get; set; }
        public bool C_Visible { get; set; }
        public string C_Tag { get; set; }
        /// <summary>
        /// The font is held as a JSON string rather than a Font object.
        /// </summary>
        public string T_FontJson { get; set; }
        public Color T_ForeColor { get; set; }
        public int T_Width { get; set; }
        public int T_Height { get; set; }
    }
}
