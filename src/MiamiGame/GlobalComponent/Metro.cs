/*
 * Marks an object as a metro station; it has no members.
 */
using UnityEngine;

namespace MiamiGame.GlobalComponent
{
    public class Metro : MonoBehaviour
    {

    }
}
