/*
 * Declares Enums, which nests the two-member SettleType enum.
 */
namespace TBRebate
{
  public  class Enums
    {
        public enum SettleType
        {
            已结算提示,
            未结算提示
        }
    }
}
