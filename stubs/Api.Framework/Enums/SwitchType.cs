// Stand-in for the host's on/off setting; the plug-ins name each value in several ways.
namespace Api.Framework.Enums
{
    public enum SwitchType
    {
        关闭 = 0,
        关 = 0,
        Close = 0,
        开启 = 1,
        开 = 1,
        打开 = 1,
        Open = 1,
        ON = 1,
    }
}
