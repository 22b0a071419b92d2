/// <summary>
/// The level whose scene saving loads; read by PlayerData.
/// </summary>
public class Start
{
    public static int level;
}
