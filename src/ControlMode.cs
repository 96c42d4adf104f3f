/// <summary>
/// Control scheme options, simple and touch, with values starting at one.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2,
}
