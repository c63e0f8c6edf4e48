/*
 * Holds one subordinate's nickname when the statistics reply lists up to ten of a member's
 * subordinates.
 */
namespace UserFission.Entitys
{
    /// <summary>
    /// 下级
    /// </summary>
    public class Subordinate
    {
        public string Usernick { get; set; }
    }
}
