using System;
using System.Threading.Tasks;
using Shared.Core.Logging;

namespace Shared.Core.Utilities
{
    public class ExecuteAndRetryHelper
    {
        /// <summary>
        /// Performs an action and retries it when it times out.
        /// </summary>
        /// <param name="action">The async action to perform.</param>
        /// <param name="retryInterval">The interval to wait between each retry</param>
        /// <param name="maximumAttempts">The maximum number of times to retry</param>
        /// <returns></returns>
        public static async Task ExecuteAndRetry(Func<Task> action, TimeSpan retryInterval, int maximumAttempts)
        {
            await ExecuteAndRetry<int>(
                async () =>
                {
                    await action();
                    return 0; // we don't need this value
                },
                retryInterval,
                maximumAttempts
            );
        }

        public static async Task<T> ExecuteAndRetry<T>(Func<Task<T>> action, TimeSpan retryInterval, int maximumAttempts)
        {
            int trycount = 0;
            T result;

            while (true)
            {
                try
                {
                    result = await action();
                    break;
                }
                catch (Exception ex)
                {
                    if (ex is TimeoutException)
                    {
                        trycount += 1;
                        if (!ShouldRetry(trycount, maximumAttempts))
                        {
                            throw;
                        }

                        await Task.Delay(retryInterval);
                        EventTrace.Log.Warning($"Warning: The Operation failed due to exception {ex.Message}, but retrying for {trycount} times after {retryInterval} seconds", ex);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return result;
        }

        public static bool ShouldRetry(int trycount, int maximumAttempts)
        {
            return trycount <= maximumAttempts;
        }
    }
}
