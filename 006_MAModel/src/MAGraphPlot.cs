using ZedGraph;

namespace MAModel
{
    /// <summary>
    /// The points of one graph, as ZedGraph plots them.
    /// </summary>
    public class MAGraphPlot
    {
        private PointPairList pointPairList = new PointPairList();

        public PointPairList PointPairList
        {
            get
            {
                return pointPairList;
            }
        }
    }
}
