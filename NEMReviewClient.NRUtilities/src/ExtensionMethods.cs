using System.Collections.Generic;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// A static class to represent extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// An extension method to remove an object from an array
        /// </summary>
        /// <typeparam name="T">The type of array</typeparam>
        /// <param name="array">The array to remove from</param>
        /// <param name="targetToRemove">The target to remove from the array</param>
        /// <returns>A distinct array, since lengths cannot be altered</returns>
        public static T[] Remove<T>(this T[] array, T targetToRemove)
        {
            var list = new List<T>(array);

            // Only the first element equal under the default comparer is removed. A new array is
            // returned even when nothing matched, and the input array is unchanged.
            list.Remove(targetToRemove);

            return list.ToArray();
        }
    }
}
