/*
 * Player flags for car approach and flying, and money that ChangeMoney adds to.
 */
using UnityEngine;

namespace MiamiGame.Character
{
    public class Player : MonoBehaviour
    {
        public bool MoveToCar;
        public bool IsFlying;
        public int Money;

        public void ChangeMoney(int amount)
        {
            Money += amount;
        }
    }
}
