/// <summary>
/// Ad request kinds; playerSelection passes Video to AndroidTool.single.CallAdEvent.
/// </summary>
public enum AndroidToolEnum
{
    None,
    Video,
    Native
}
