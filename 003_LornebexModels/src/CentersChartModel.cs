/*
 * Pairs a center with a subject count and a month number for one chart entry.
 */
namespace Lornebex.Models
{
    public class CentersChartModel
    {
        public CenterExtendedModel Center { get; set; }
        public int SubjectCount { get; set; }
        public int Month { get; set; }
    }
}
