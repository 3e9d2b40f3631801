/*
 * Gives today's local date as yyyy-MM-dd, whatever field is asked for.
 */
using System;

namespace DataCenter
{
    public class GameTimeManager
    {
        public static string getCurrentTime(CurrentTime time)
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
