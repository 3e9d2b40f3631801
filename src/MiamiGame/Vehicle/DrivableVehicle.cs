/*
 * Marks an object as a vehicle the player may drive; it has no members.
 */
using UnityEngine;

namespace MiamiGame.Vehicle
{
    public class DrivableVehicle : MonoBehaviour
    {

    }
}
