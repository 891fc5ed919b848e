/*
 * Returns the index of the first element equal to the given string, or -1 if there is none. A null
 * array throws.
 */
namespace NewBaron.Screens
{
    public static class StringArrayExtensionMethods
    {
        public static int IndexOf(this string[] stringArray, string stringToLookFor)
        {
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (stringArray[i] == stringToLookFor)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
