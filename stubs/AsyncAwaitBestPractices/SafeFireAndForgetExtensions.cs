// Stand-in for the AsyncAwaitBestPractices package (not served by NuGet): SafeFireAndForget on a Task,
// whose exceptions go to the default handler and to the caller's handler.
using System;
using System.Threading.Tasks;

namespace AsyncAwaitBestPractices
{
    public static class SafeFireAndForgetExtensions
    {
        private static Action<Exception> _defaultExceptionHandler;

        public static void SetDefaultExceptionHandling(Action<Exception> onException)
        {
            _defaultExceptionHandler = onException;
        }

        public static async void SafeFireAndForget(this Task task, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _defaultExceptionHandler?.Invoke(ex);
                onException?.Invoke(ex);
            }
        }
    }
}
