/// <summary>
/// TEST, TITLE and STAGE1 take the values 0 to 2, and MAX is 3.
/// </summary>
public enum SceneId
{
    TEST,
    TITLE,

    STAGE1,

    MAX,
}
