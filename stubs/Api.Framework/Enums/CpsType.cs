// Stand-in for the host's CPS platforms; the plug-ins name Taobao in three ways.
namespace Api.Framework.Enums
{
    public enum CpsType
    {
        淘宝客 = 1,
        淘宝 = 1,
        阿里妈妈 = 1,
        拼多多 = 2,
    }
}
