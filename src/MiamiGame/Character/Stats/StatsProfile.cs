/*
 * Global upgrade points, shown by UpgradeManager.UpdateSP.
 */
namespace MiamiGame.Character.Stats
{
    public class StatsProfile
    {
        public static int UpgradePoints;
    }
}
