/// <summary>
/// Global ads switch, on from the start.
/// </summary>
public class AdsProfiler
{
    public static bool AdsEnabled = true;
}
