/*
 * Holds a MenuState enum that declares no values.
 */
namespace MiamiGame
{
    public class Constants
    {
        public enum MenuState
        {
        }
    }
}
