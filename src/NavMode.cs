/// <summary>
/// Three navigation modes; Third is zero, so it is the default.
/// </summary>
public enum NavMode
{
    Third = 0,
    Cockpit = 1,
    None = 2,
}
