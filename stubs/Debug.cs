using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.Debug: prints to the console.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Prints just like Log, without Unity's warning level.
        /// </summary>
        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }
}
