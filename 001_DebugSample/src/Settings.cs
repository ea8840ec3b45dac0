/// <summary>
/// Play settings that scripts read. HardLevel above 0 makes attack scripts denser: single volleys
/// get twice the ways at half the spacing, and repeated volleys wait half as long.
/// </summary>
public sealed class Settings
{
    public int HardLevel;
}
