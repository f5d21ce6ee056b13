/// <summary>
/// The bus's own sounds.
/// </summary>
public class SoundsStmosphere
{
    public static readonly SoundsStmosphere Instance = new SoundsStmosphere();

    public void CloseBusDoor()
    {
        MasterAudio.PlaySound("CloseBusDoor");
    }
}
