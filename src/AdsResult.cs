/// <summary>
/// How a shown ad ended: finished, skipped or failed.
/// </summary>
public enum AdsResult
{
    Finished,
    Skipped,
    Failed
}
