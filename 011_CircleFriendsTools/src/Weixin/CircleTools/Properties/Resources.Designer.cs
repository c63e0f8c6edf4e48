namespace Weixin.CircleTools.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Weixin.CircleTools.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 检测机器人好友 的本地化字符串。
        /// </summary>
        internal static string CheckFormTitle
        {
            get
            {
                return ResourceManager.GetString("CheckFormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 网络图片设置 的本地化字符串。
        /// </summary>
        internal static string ImageForm
        {
            get
            {
                return ResourceManager.GetString("ImageForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 朋友圈工具 的本地化字符串。
        /// </summary>
        internal static string MainFormTitle
        {
            get
            {
                return ResourceManager.GetString("MainFormTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 添加发送任务 的本地化字符串。
        /// </summary>
        internal static string PluginFormAddSendTask
        {
            get
            {
                return ResourceManager.GetString("PluginFormAddSendTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 修改发送任务 的本地化字符串。
        /// </summary>
        internal static string PluginFormUpdateSendTask
        {
            get
            {
                return ResourceManager.GetString("PluginFormUpdateSendTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 朋友圈工具 的本地化字符串。
        /// </summary>
        internal static string PluginName
        {
            get
            {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 朋友圈监控转发、定时发送与自动点赞 的本地化字符串。
        /// </summary>
        internal static string PluginNote
        {
            get
            {
                return ResourceManager.GetString("PluginNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap 朋友圈
        {
            get
            {
                object obj = ResourceManager.GetObject("朋友圈", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
