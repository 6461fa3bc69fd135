namespace MAModel
{
    /// <summary>
    /// Coupler curve of a mechanism; its points are traced into MAGlobalClass.TracePointList.
    /// </summary>
    public class MACouplerCurve
    {
    }
}
