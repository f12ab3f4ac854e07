/// <summary>
/// Two plain enumerations: one of navigation modes, one of light-shaft shadowmap modes.
/// </summary>
public enum NavMode
{
    Third,
    Cockpit,
    None,
        
}

public enum LightShaftsShadowmapMode
{
    Dynamic,
    Static
}
