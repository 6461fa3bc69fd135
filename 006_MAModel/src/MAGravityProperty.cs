namespace MAModel
{
    /// <summary>
    /// Gravity acting on an assembly.
    /// </summary>
    public class MAGravityProperty
    {
    }
}
