/*
 * Writes StatsProfile's upgrade points into its text only when UpdateSP is called; Awake makes the
 * newest instance Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using MiamiGame.Character.Stats;

namespace MiamiGame.Shop
{
    public class UpgradeManager : MonoBehaviour
    {
        public Text PointsText;

        public static UpgradeManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public void UpdateSP()
        {
            PointsText.text = StatsProfile.UpgradePoints.ToString();
        }
    }
}
