// Stands in for Media Center: its application thread, which runs the deferred calls one at a
// time in the order they came, and the worker threads it lends.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Microsoft.MediaCenter.UI
{
    public delegate void DeferredHandler(object oArgs);

    public static class Application
    {
        private static BlockingCollection<Action> m_oCalls = new BlockingCollection<Action>();
        private static Thread m_oThread = StartThread();

        private static Thread StartThread()
        {
            Thread oThread = new Thread(delegate()
            {
                foreach (Action call in m_oCalls.GetConsumingEnumerable())
                    Run(call);
            });
            oThread.Name = "Media Center application thread";
            oThread.IsBackground = true;
            oThread.Start();
            return oThread;
        }

        private static void Run(Action call)
        {
            try
            {
                call();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Media Center: the add-in's call failed: {0}", ex);
            }
        }

        public static bool IsApplicationThread
        {
            get { return Thread.CurrentThread == m_oThread; }
        }

        public static void DeferredInvoke(DeferredHandler handler)
        {
            m_oCalls.Add(delegate { handler(null); });
        }

        /// <summary>
        /// Runs worker on a worker thread, then done on the application thread, both with oArgs.
        /// </summary>
        public static void DeferredInvokeOnWorkerThread(DeferredHandler worker, DeferredHandler done, object oArgs)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Run(delegate { worker(oArgs); });
                m_oCalls.Add(delegate { done(oArgs); });
            });
        }

        /// <summary>
        /// Not Media Center's own: the host example and the tests run a call on the application
        /// thread with this, after the calls already deferred, and wait for it to end. An exception
        /// of the call is thrown again here.
        /// </summary>
        public static void InvokeAndWait(Action call)
        {
            if (IsApplicationThread)
            {
                call();
                return;
            }
            Exception oError = null;
            using (ManualResetEvent oDone = new ManualResetEvent(false))
            {
                m_oCalls.Add(delegate
                {
                    try
                    {
                        call();
                    }
                    catch (Exception ex)
                    {
                        oError = ex;
                    }
                    oDone.Set();
                });
                oDone.WaitOne();
            }
            if (oError != null)
                ExceptionDispatchInfo.Capture(oError).Throw();
        }
    }
}
