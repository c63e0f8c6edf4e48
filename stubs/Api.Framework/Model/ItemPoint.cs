// Stand-in for the host's split of a commission into points.
namespace Api.Framework.Model
{
    public class ItemPoint
    {
        public double Commission { get; set; }
        public double SumPoint { get; set; }
        public double UserPoint { get; set; }
        public double AwardOne { get; set; }
        public double AwardTwo { get; set; }
        public double AwardCreate { get; set; }
    }
}
