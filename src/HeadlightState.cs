/// <summary>
/// An enum with a single member, None, whose value is zero.
/// </summary>
public enum HeadlightState
{
    None = 0,
}
