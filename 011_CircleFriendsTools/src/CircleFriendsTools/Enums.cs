/*
 * Nests three option enums inside one class.
 */
namespace CircleFriendsTools
{
    public class Enums
    {
        public enum TransmitStyleType
        {
            仅转发原文 = 0,
            原文及评论 = 1
        }

        public enum WorkingDayType
        {
            周末 = 0,
            /// <summary>
            /// Implicit numbering continues from 0, so 周一 is 1 and 周六 is 6.
            /// </summary>
            周一,
            周二,
            周三,
            周四,
            周五,
            周六
        }

        public enum ChooseType
        {
            否 = 0,
            是 = 1
        }
    }
}
