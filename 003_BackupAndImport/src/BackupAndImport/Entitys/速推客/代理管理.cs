namespace BackupAndImport.Entitys.速推客
{
    /// <summary>
    /// 代理管理
    /// </summary>
    public class 代理管理
    {
        /// <summary>
        /// 上级ID
        /// </summary>
        public string 上级ID { get; set; }

        /// <summary>
        /// 上级名称
        /// </summary>
        public string 上级名称 { get; set; }

        /// <summary>
        /// 下级ID
        /// </summary>
        public string 下级ID { get; set; }

        /// <summary>
        /// 下级名称
        /// </summary>
        public string 下级名称 { get; set; }

        /// <summary>
        /// 绑定时间
        /// </summary>
        public string 绑定时间 { get; set; }
    }
}
