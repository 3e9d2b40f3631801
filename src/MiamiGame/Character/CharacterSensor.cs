/*
 * Trigger callbacks on the player's sensor look up components in the other collider's parents and
 * drive PlayerInteractionsManager. Entering greets talkers. Staying registers nearby vehicles and
 * shows the shop or metro button. Leaving a shop hides its button. When GGTest.isTest is set,
 * greetings and the metro button are skipped.
 */
using UnityEngine;
using MiamiGame.Vehicle;
using MiamiGame.Shop;
using MiamiGame.Enemy;
using MiamiGame.GlobalComponent;

namespace MiamiGame.Character
{
    public class CharacterSensor : MonoBehaviour
    {
        private void OnTriggerEnter(Collider other)
        {
             // In test mode, greetings stop here before any TalkingObject lookup.
             if (GGTest.isTest)
            {
                return;
            }
                 
            TalkingObject talkingObject = other.GetComponentInParent<TalkingObject>();
            if (talkingObject != null && talkingObject.IsGreetingAvaible)
                talkingObject.TalkPhraseOfType(TalkingObject.PhraseType.Greeting);
               
               
        }

        private void OnTriggerExit(Collider other)
        {
            AmmoShop shop = other.GetComponentInParent<AmmoShop>();
            if (shop != null)
            {
                PlayerInteractionsManager.Instance.GetInShopButton.gameObject.SetActive(false);
                PlayerInteractionsManager.Instance.LastVisibleShop = null;
            }
        }

        private void OnTriggerStay(Collider other)
        {
            DrivableVehicle vehicle = other.GetComponentInParent<DrivableVehicle>();
            if (vehicle)
            {
                // While the player is moving to a car, other vehicles are treated as obstacles.
                // Otherwise each vehicle is offered as a nearest-vehicle candidate.
                if (PlayerInteractionsManager.Instance.Player.MoveToCar)
                    PlayerInteractionsManager.Instance.AddObstacle(vehicle);
                else
                    PlayerInteractionsManager.Instance.NewNearestVehicle(vehicle);

            }

            AmmoShop shop = other.GetComponentInParent<AmmoShop>();
            // The shop button appears only while the vehicle button is hidden, so both never show
            // at once from this check.
            if (shop != null && !PlayerInteractionsManager.Instance.GetInVehicleButton.gameObject.activeInHierarchy)
            {
                PlayerInteractionsManager.Instance.GetInShopButton.gameObject.SetActive(true);
                PlayerInteractionsManager.Instance.LastVisibleShop = shop;
            }
      
            Metro metro = other.GetComponentInParent<Metro>();
            // Flying players, and test mode, never get the metro button.
            if (metro != null && !PlayerInteractionsManager.Instance.Player.IsFlying && !GGTest.isTest)
            {
                PlayerInteractionsManager.Instance.GetInMetroButton.gameObject.SetActive(true);
                MetroManager.Instance.CurrentMetro = metro;
            }
        }
    }
}
