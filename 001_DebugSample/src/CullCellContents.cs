/// <summary>
/// Contents of one culling cell (MainGame2.CullCell.Contents).
/// </summary>
public sealed class CullCellContents
{
}
