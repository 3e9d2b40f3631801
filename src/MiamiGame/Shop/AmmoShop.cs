/*
 * Writes the player's money into its text, reaching the player through
 * PlayerInteractionsManager.Instance, so that manager must have woken first.
 */
using UnityEngine;
using UnityEngine.UI;
using MiamiGame.Character;

namespace MiamiGame.Shop
{
    public class AmmoShop : MonoBehaviour
    {
        public Text MoneyText;

        public void UpdateMoney()
        {
            MoneyText.text = PlayerInteractionsManager.Instance.Player.Money.ToString();
        }
    }
}
