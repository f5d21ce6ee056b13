/// <summary>
/// Scene change behind a fade.
/// </summary>
public static class ChangeScene
{
    public static void StartChange(string scene, float duration)
    {
        FadeEffect.DoFade(duration, null, scene, 0);
    }
}
