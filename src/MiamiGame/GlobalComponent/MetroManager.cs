/*
 * Holds the current metro; Awake makes the newest instance the static Instance.
 */
using UnityEngine;

namespace MiamiGame.GlobalComponent
{
    public class MetroManager : MonoBehaviour
    {
        public Metro CurrentMetro;

        public static MetroManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }
    }
}
