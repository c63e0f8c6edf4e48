namespace DataDocking
{
    /// <summary>
    /// The numeric values are explicit and start at 1, so 0 never names a source program.
    /// </summary>
    class Enums
    {
        /// <summary>
        /// 来源软件类型
        /// </summary>
        public enum SoftwareType
        {
            /// <summary>
            /// 阿里速推客
            /// </summary>
            AliTools = 1,
            /// <summary>
            /// 安娜儿
            /// </summary>
            安娜儿 = 2,
        }


    }
}
