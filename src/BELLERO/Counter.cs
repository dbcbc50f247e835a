/*
 * Keeps a simple integer count.
 */
namespace BELLERO
{
    public class Counter : ICounter
    {
        protected int count = 0;

        #region ICounter メンバ

        public int Count { get { return count; } }
        /// <summary>
        /// Decrement has no lower bound, so the count can drop below zero, and IsCount is then
        /// false just as at zero.
        /// </summary>
        public bool IsCount { get { return count > 0; } }

        public void Increment()
        {
            ++count;
        }

        public void Decrement()
        {
            --count;
        }

        #endregion
    }
}
