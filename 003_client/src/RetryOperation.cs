/*
 * Paces a retry loop for one described operation: the caller asks retry() before each attempt and
 * calls retryableErrorOccured() when an attempt fails. The first attempt runs at once, later ones
 * after a one-minute sleep, and the fourth reported error throws RetryLimitException.
 */
using System.Threading;
using System;
using System.Net.Sockets;

namespace client
{
    public class RetryOperation
    {
        private string retryableOperationDesc;
        private InternalLogger logger;

        public RetryOperation(string a_retryableOperationDesc, InternalLogger a_logger)
        {
            logger = a_logger;
            retryableOperationDesc = a_retryableOperationDesc;
        }


        private int maxRetryCount = 4;
        private int retryCount = 0;
        private int retrySleepMillis = 60000;
        /// <summary>
        /// True so the first retry() call allows an attempt; each retry() clears it, so the loop
        /// ends once an attempt finishes without reporting an error.
        /// </summary>
        private bool newRetryableError = true;

        public bool retry()
        {
            if (!newRetryableError)
            {
                return false;
            }
            if (retryCount > 0)
            {
                //only use retry sleep delay if this is not first retry
                try
                {
                    logger.Debug("Waiting before retry number " + retryCount + " for " + retryableOperationDesc);
                    System.Threading.Thread.Sleep(retrySleepMillis);
                }
                catch (Exception)
                {
                    //noop
                }
            }
            newRetryableError = false;
            return true;
        }

        public void retryableErrorOccured()
        {
            retryCount++;
            // With a limit of 4, errors one to three allow another attempt and the fourth throws,
            // so at most four attempts run.
            if (retryCount >= maxRetryCount)
            {
                throw new RetryLimitException("Connection problems for " + retryableOperationDesc);
            }
            newRetryableError = true;
        }

        public int getRetryCount()
        {
            return retryCount;
        }
    }

    public class RetryLimitException : Exception
    {
        public RetryLimitException() { }
        public RetryLimitException(string arg0) : base(arg0) { }

        private static long serialVersionUID = 37130457349875L;
    }
}
