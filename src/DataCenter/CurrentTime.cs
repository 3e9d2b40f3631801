/*
 * The field asked of GameTimeManager; Date is its only value.
 */
namespace DataCenter
{
    public enum CurrentTime
    {
        Date
    }
}
