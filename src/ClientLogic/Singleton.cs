/*
 * Keeps one lazily created T for each type, built with its parameterless constructor on the first
 * getInstance call.
 */
namespace ClientLogic
{
    public class Singleton<T> where T : new()
    {
        private static T instance;

        public static T getInstance()
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
