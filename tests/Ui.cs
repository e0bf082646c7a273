/*
 * Runs test bodies on one long-lived STA thread fed from a queue: Run blocks until its body ends
 * and rethrows any exception on the caller, and PumpUntil handles messages while waiting. The
 * assembly attribute stops parallel test runs.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Test helper: runs every form test on one STA thread, as the program has one UI thread;
    // Mono binds the Windows Forms context to the first thread that uses it, so
    // BackgroundWorker reports come back only there.
    static class Ui
    {
        /// <summary>
        /// Its only consumer is the thread started below, so bodies run one at a time in the order
        /// queued.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread UiThread = new Thread(() =>
            {
                foreach (Action Body in Work.GetConsumingEnumerable())
                {
                    Body();
                }
            });
            UiThread.IsBackground = true;
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
        }

        public static void Run(Action Body)
        {
            ExceptionDispatchInfo Error = null;
            using (ManualResetEventSlim Done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        Body();
                    }
                    catch (Exception e)
                    {
                        // Captured here and rethrown by the waiting caller with the original stack
                        // trace.
                        Error = ExceptionDispatchInfo.Capture(e);
                    }
                    // Set after the catch, so Wait returns even when the body throws.
                    Done.Set();
                });
                Done.Wait();
            }
            Error?.Throw();
        }

        public static void PumpUntil(Func<bool> Done)
        {
            // After 120 seconds it returns without failing, leaving the caller's assertions to
            // report.
            DateTime End = DateTime.Now.AddSeconds(120);
            while (!Done() && DateTime.Now < End)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static string NewTempDir()
        {
            // The GUID's N format is 32 hex digits, so every call gets a new folder.
            string Dir = Path.Combine(Path.GetTempPath(), "DllShareTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            return Dir;
        }
    }
}
