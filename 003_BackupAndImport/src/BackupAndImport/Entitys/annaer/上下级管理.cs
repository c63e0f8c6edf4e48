namespace BackupAndImport.Entitys.annaer
{
    /// <summary>
    /// 上下级管理
    /// </summary>
    public class 上下级管理
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string 时间 { get; set; }

        /// <summary>
        /// 上级对应ID  
        /// </summary>
        public string 上级对应ID { get; set; }

        /// <summary>
        /// 下级对应ID
        /// </summary>
        public string 下级对应ID { get; set; }
    }
}
