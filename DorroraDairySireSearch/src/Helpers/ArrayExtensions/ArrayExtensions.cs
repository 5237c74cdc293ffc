using System;

namespace Dorrora.DairySireSearch.Helpers.ArrayExtensions
{
    /// <summary>
    /// Provides generic static extension methods for System.Array instances
    /// </summary>
    public static class ArrayExtensions
    {
        #region Generic Operations
        /// <summary>
        /// Performs an operation on each element in an array
        /// </summary>
        /// <param name="array">The array to traverse</param>
        /// <param name="action">The action to perform on each element</param>
        public static void ForEach(this Array array, Action<Array, int[]> action)
        {
            // An empty array must return here. The do-while would otherwise call action once at an
            // index that does not exist.
            if (array.LongLength == 0) return;
            var walker = new ArrayTraverse(array);
            // The action receives the same Position array each time, so it must copy the array to
            // keep an index.
            do action(array, walker.Position);
            while (walker.Step());
        }
        #endregion
    }

    /// <summary>
    /// Internal Class for walking through an array of elements
    /// </summary>
    internal class ArrayTraverse
    {
        // Traverses an array of any rank/dimensions

        public int[] Position;
        private int[] maxLengths;

        /// <summary>
        /// Initializes the array traverser to a system array
        /// </summary>
        /// <param name="array">The array to traverse</param>
        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (int i = 0; i < array.Rank; ++i)
            {
                // Stores the last valid index for each dimension, not the length.
                maxLengths[i] = array.GetLength(i) - 1;
            }
            Position = new int[array.Rank];
        }

        /// <summary>
        /// Steps the traverser to the next item in the array or provides a position value
        /// </summary>
        /// <returns>True if the position of the traverser is still within the bounds of the array</returns>
        public bool Step()
        {

            // Advances like an odometer, with dimension 0 moving fastest. A 2x3 array visits
            // [0,0],[1,0],[0,1],[1,1],[0,2],[1,2].
            for (int i = 0; i < Position.Length; ++i)
            {
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    for (int j = 0; j < i; j++)
                    {
                        Position[j] = 0;
                    }
                    return true;
                }
            }

            return false;
        }
    }

}
