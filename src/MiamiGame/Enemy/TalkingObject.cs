/*
 * Speaks by logging its object's name with the phrase at the type's index; Greeting is 0, which
 * gives the test's "Talker: Hi!".
 */
using UnityEngine;

namespace MiamiGame.Enemy
{
    public class TalkingObject : MonoBehaviour
    {
        public enum PhraseType
        {
            Greeting
        }

        public bool IsGreetingAvaible = true;

        // One phrase for each PhraseType.
        public string[] Phrases = { "Hi!" };

        public void TalkPhraseOfType(PhraseType type)
        {
            Debug.Log(gameObject.name + ": " + Phrases[(int)type]);
        }
    }
}
