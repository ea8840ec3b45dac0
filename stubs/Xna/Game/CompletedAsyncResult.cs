// Helper for the stand-ins of XNA 4.0's Begin/End asynchronous calls (Storage, Net): an IAsyncResult that is already complete; see README.md.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework
{
    internal sealed class CompletedAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

        private CompletedAsyncResult(object result, Exception error, object asyncState)
        {
            Result = result;
            Error = error;
            AsyncState = asyncState;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return waitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }

        internal object Result { get; private set; }

        internal Exception Error { get; private set; }

        /// <summary>
        /// Work and callback both run on the calling thread before this returns, so every Begin
        /// call finishes synchronously.
        /// </summary>
        internal static IAsyncResult Start(Func<object> work, AsyncCallback callback, object asyncState)
        {
            object result = null;
            Exception error = null;
            try
            {
                result = work();
            }
            catch (Exception exception)
            {
                error = exception;
            }
            CompletedAsyncResult asyncResult = new CompletedAsyncResult(result, error, asyncState);
            callback?.Invoke(asyncResult);
            return asyncResult;
        }

        internal static T End<T>(IAsyncResult asyncResult)
        {
            CompletedAsyncResult completed = asyncResult as CompletedAsyncResult;
            if (completed == null)
            {
                throw new ArgumentException("The IAsyncResult did not come from the matching Begin call.", nameof(asyncResult));
            }
            if (completed.Error != null)
            {
                throw completed.Error;
            }
            return (T)completed.Result;
        }
    }
}
