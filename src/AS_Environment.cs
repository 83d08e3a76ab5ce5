/// <summary>
/// The type of AS_SniperKit.Environment, shared across scenes; nothing reads a member of it yet.
/// </summary>
public class AS_Environment
{
}
