/*
 * Declares the option sets used across MAModel for mechanism types, graph quantities, joint
 * trajectory profiles, linkage variants, camera views, shading and drive arrangements. MAWorld
 * reads ShadeModel and holds a LookAtView property.
 */
namespace MAModel
{
    /// <summary>
    /// Members take the default values 0 through 19 in declared order, so inserting or reordering
    /// one renumbers every later member and any stored or cast integer.
    /// </summary>
    public enum MainMechanisms
    {
        Fourbar, 
        SliderCrank, 
        DoubleSlider,        
        SteeringMechanism,
        WiperMechanism,
        WhitworthQuickReturn,
        FourbarQuickReturn,
        Pantograph,
        CamMechanism,
        GearMechanism,
        SixBarMechanism,
        GenevaMechanism,
        JansenLinkage,
        GhassaeiLinkage,
        KlannLinkage,
        SixBar2,
        PeaucellierLipkinLinkage,
        HartInversor,
        PlanetaryGearSet,
        DifferentialGearSet
    }

    public enum GraphType { LinkGraph, JointGraph, Special }

    public enum LinkGraphType { Xdir, Ydir, LinkPos, LinkVel, LinkAccl }

    public enum JointGraphType { JointValue, JointVel, JointAccl, GenForce }

    public enum JointTrajectory { Linear, Cycloidal, Cubic, Cosine, Quintic, LinearWithParabolicBlends }

    /// <summary>
    /// First through Fourth carry the default values 0 to 3.
    /// </summary>
    public enum Inversion
    {
        First,
        Second,
        Third,
        Fourth
    }

    public enum FourBarVariants
    {
        Normal,
        WattsLinkage,
        ChebyshevsLinkage,
        RobertsLinkage,
        HoekensLinkage,
        EvansLinkage
    }

    public enum SixBar2Variants
    {
        WattI, WattII, StephensonI, StephensonIII
    }

    public enum SliderCrankVariants
    {
        Normal, ScottRussel
    }

    public enum LookAtView
    {
        Iso, Front, Top, Right
    }

    /// <summary>
    /// MAWorld.InitGL maps Flat and Smooth to the matching OpenGL shading model; Wireframe sets no
    /// shading model there.
    /// </summary>
    public enum ShadeModel
    {
        Flat, Smooth, Wireframe
    }

    public enum DriveType
    {
        Neutral, GearReductionSunInput, GearReductionRingInput,
        OverdriveSunOutput,
        OverdriveRingOutput,
        Reverse,
        DirectDrive
    }
}
