/// <summary>
/// Picks one of two spline kinds, CATMULLROM at 0 and HERMITE at 1; MAX is 2.
/// </summary>
public enum SplineType
{
    // Catmullromスプライン

    CATMULLROM,

    // Hermiteスプライン

    HERMITE,

    MAX,
}
