/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace MiamiGame.Character
{
    public class CharacterSource : MonoBehaviour
    {

    }
}
