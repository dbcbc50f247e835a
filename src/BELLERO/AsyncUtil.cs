/*
 * Blocks until a task finishes and returns its result, turning asynchronous library calls into
 * synchronous ones.
 */
using System;
using System.Threading.Tasks;

namespace BELLERO
{
    class AsyncUtil
    {
        public static T SyncWait<T>(Task<T> task)
        {
            // Wait rethrows a failed task's error wrapped in an AggregateException, so callers see
            // that wrapper rather than the original exception.
            task.Wait();
            if (task.Exception != null)
            {
                throw task.Exception;
            }
            return task.Result;
        }
    }
}
