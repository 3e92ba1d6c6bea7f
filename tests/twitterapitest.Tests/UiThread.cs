/*
 * Starts one background STA thread that creates a Control, forces its handle and runs a message
 * loop. Invoke marshals each delegate onto that thread and returns its result.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace twitterapitest.Tests
{
    /// <summary>
    /// テスト全体で一つだけの UI スレッド。Mono の Windows Forms は UI スレッドが二つあると
    /// 不安定なので、フォームもダイアログも非同期呼び出しのコールバックもここで動かす。
    /// </summary>
    static class UiThread
    {
        public static readonly Control Control = Create();

        static Control Create()
        {
            Control c = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread t = new Thread(() =>
            {
                c = new Control();
                // Reading Handle creates the window on this thread, so Control.Invoke has a target
                // before ready is signalled.
                IntPtr h = c.Handle;
                ready.Set();
                Application.Run();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            return c;
        }

        public static T Invoke<T>(Func<T> f)
        {
            return (T)Control.Invoke(f);
        }
    }
}
