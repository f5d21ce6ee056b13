public enum WarningFlag
{
    /// <summary>
    /// None, the zero value, is the only member and every field's default.
    /// </summary>
    None = 0,
}
