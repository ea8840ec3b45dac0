/// <summary>
/// Contents of one culling cell (MainGame2.CullCell.elk).
/// </summary>
public sealed class CullCellContents
{
}
