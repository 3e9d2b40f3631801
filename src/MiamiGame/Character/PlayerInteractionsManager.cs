/*
 * Keeps what the player can act on: the nearest vehicle, the last shop seen, vehicles counted as
 * obstacles, and a button each for vehicle, shop and metro. Awake makes the newest instance
 * Instance, through which AmmoShop finds the player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MiamiGame.Shop;
using MiamiGame.Vehicle;

namespace MiamiGame.Character
{
    public class PlayerInteractionsManager : MonoBehaviour
    {
        public Player Player;
        public Button GetInVehicleButton;
        public Button GetInShopButton;
        public Button GetInMetroButton;
        public AmmoShop LastVisibleShop;
        public DrivableVehicle NearestVehicle;
        /// <summary>
        /// A set, so a vehicle met again is counted once.
        /// </summary>
        public HashSet<DrivableVehicle> Obstacles = new HashSet<DrivableVehicle>();

        public static PlayerInteractionsManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public void NewNearestVehicle(DrivableVehicle vehicle)
        {
            NearestVehicle = vehicle;
            GetInVehicleButton.gameObject.SetActive(true);
        }

        public void AddObstacle(DrivableVehicle vehicle)
        {
            Obstacles.Add(vehicle);
        }
    }
}
