/*
 * Implements LoggerComponent by forwarding each log level to an external LoggerComponent given at
 * construction, or to a log4net logger when none was given. Every level has a message-only
 * overload that passes a null exception to the two-argument form, which makes the choice.
 */
using log4net;
using System;

namespace client
{
	// Auto-wrapping of log4net
	public class InternalLogger : LoggerComponent
    {
        /// <summary>
        /// One log4net logger, named after this class, is shared by all instances that lack an
        /// external logger.
        /// </summary>
        private readonly static ILog logger = LogManager.GetLogger(typeof(InternalLogger));

        /// <summary>
        /// This is fixed at construction, since nothing else assigns it; null selects the log4net
        /// path for every call.
        /// </summary>
        private LoggerComponent externalLogger = null;

        public InternalLogger(LoggerComponent a_externalLogger)
        {
            this.externalLogger = a_externalLogger;
        }

        public void Fatal(string logMsg)
        {
            // Delegates with a null exception so the routing rule lives in one place per level.
            Fatal(logMsg, null);
        }

        public void Fatal(string logMsg, Exception e)
        {
            // The external logger takes the call instead of log4net, never both.
            if (this.externalLogger != null)
            {
                this.externalLogger.Fatal(logMsg, e);
            }
            else
            {
                logger.Fatal(logMsg, e);
            }
        }

        public void Error(string logMsg)
        {
            Error(logMsg, null);
        }

        public void Error(string logMsg, Exception e)
        {
            if (this.externalLogger != null)
            {
                this.externalLogger.Error(logMsg, e);
            }
            else
            {
                logger.Error(logMsg, e);
            }
        }

        public void Warn(string logMsg)
        {
            Warn(logMsg, null);
        }

        public void Warn(string logMsg, Exception e)
        {
            if (this.externalLogger != null)
            {
                this.externalLogger.Warn(logMsg, e);
            }
            else
            {
                logger.Warn(logMsg, e);
            }
        }

        public void Info(string logMsg)
        {
            Info(logMsg, null);
        }

        public void Info(string logMsg, Exception e)
        {
            if (this.externalLogger != null)
            {
                this.externalLogger.Info(logMsg, e);
            }
            else
            {
                logger.Info(logMsg, e);
            }
        }

        public void Debug(string logMsg)
        {
            Debug(logMsg, null);
        }

        public void Debug(string logMsg, Exception e)
        {
            if (this.externalLogger != null)
            {
                this.externalLogger.Debug(logMsg, e);
            }
            else
            {
                logger.Debug(logMsg, e);
            }
        }
	}
}
