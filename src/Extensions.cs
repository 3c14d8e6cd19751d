namespace Extensions
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Sets every element of the array to value.
        /// </summary>
        public static void Fill<T>(this T[] array, T value)
        {
            for (int i = 0; i < array.Length; i++)
                array[i] = value;
        }

        /// <summary>
        /// Fills the whole array by repeating pattern, e.g. a one-element pattern sets every element.
        /// </summary>
        public static void Fill<T>(this T[] array, T[] pattern)
        {
            for (int i = 0; i < array.Length; i++)
                array[i] = pattern[i % pattern.Length];
        }
    }
}
