/*
 * Global test-mode flag and a wudian value.
 */
namespace MiamiGame
{
    public class GGTest
    {
        public static bool isTest;

        public static int wudian;
    }
}
