/*
 * Shows a progress window on its own high-priority thread, so the caller's thread can keep
 * working. The constructor holds the object's monitor and waits until the worker thread has built
 * the form and pulsed. The worker then stays in ShowDialog, which runs the form's message loop.
 * Next and SetDisplayText post updates to that thread with BeginInvoke. Dispose posts the close
 * and waits for the thread to end, so the window stays open until Dispose is called, as the using
 * blocks in UploadData do.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace IxvaNix
{
    /// <summary>
    /// 操作栏帮助类，可显示一个有进度条进度的帮助类，显示界面也可以自定义。
    /// </summary>
    public class ProgressBarHelper : IDisposable
    {
        #region Private Field

        private string _DisplayText;
        private int _MaxStep;

        private Thread _ProgressThread;
        private ProgressBarForm _FrmProcess;

        /// <summary>
        /// Set by Dispose; if it is already set when the worker runs, no form is created.
        /// </summary>
        private bool _Disposed = false;
        private bool _processVisible = false;
        #endregion

        #region Constructor

        /// <summary>
        /// 实例化一个ProgressWaitHelper类的实例
        /// </summary>
        /// <param name="displayText">进度条的标题文本</param>
        public ProgressBarHelper(string displayText)
            : this(-1, displayText)
        {
        }

        /// <summary>
        /// 实例化一个ProgressWaitHelper类的实例
        /// </summary>
        /// <param name="maxStep">进度条要创建的最大步数</param>
        public ProgressBarHelper(int maxStep)
            : this(maxStep, null)
        {
        }
        #endregion

        public void Hide()
        {
            if (_processVisible && _FrmProcess != null && !_FrmProcess.IsDisposed)
            {
                _FrmProcess.Visible = false;
                _processVisible = false;
            }
        }

        public void Display()
        {
            if (!_processVisible && _FrmProcess != null && !_FrmProcess.IsDisposed)
            {
                _FrmProcess.Visible = true;
                _processVisible = true;
            }
        }

        /// <summary>
        /// Starts at 1, so a bar with maximum N first shows 1, and each Next adds one.
        /// </summary>
        private int _StepValue = 1;
        /// <summary>
        /// 实例化一个ProgressWaitHelper类的实例
        /// </summary>
        /// <param name="maxStep">进度条要创建的最大步数</param>
        /// <param name="displayText">进度条的标题文本</param>
        public ProgressBarHelper(int maxStep, string displayText)
        {
            System.Threading.Monitor.Enter(this);
            _DisplayText = displayText;
            _MaxStep = maxStep;

            _ProgressThread = new Thread(CreateProcessBar);
            _ProgressThread.Priority = ThreadPriority.Highest;
            _ProgressThread.Start();
            // Wait releases the monitor and blocks until CreateProcessBar pulses, so when the
            // constructor returns the form has been created, unless creation threw.
            System.Threading.Monitor.Wait(this);
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        private void CreateProcessBar()
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (!_Disposed)
                {
                    this._FrmProcess = new ProgressBarForm();

                    if (!string.IsNullOrEmpty(_DisplayText))
                    {
                        this._FrmProcess.lb.Text = _DisplayText;
                    }

                    // A maximum of zero or less, such as the -1 from the text-only constructor,
                    // gives a marquee bar instead of blocks.
                    if (_MaxStep > 0)
                    {
                        this._FrmProcess.pb.Style = ProgressBarStyle.Blocks;
                        this._FrmProcess.pb.Maximum = _MaxStep;
                        this._FrmProcess.pb.Value = _StepValue;
                    }
                    else
                    {
                        this._FrmProcess.pb.Style = ProgressBarStyle.Marquee;
                        this._FrmProcess.pb.MarqueeAnimationSpeed = 20;
                    }
                }

                // The pulse wakes the waiting constructor, but it continues only after Exit
                // releases the monitor. Both must come before ShowDialog, which blocks this thread
                // until the form closes.
                System.Threading.Monitor.PulseAll(this);
                System.Threading.Monitor.Exit(this);


                if (_FrmProcess != null)
                {
                    this._FrmProcess.ShowDialog();
                    _processVisible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 进度条下一步
        /// </summary>
        public void Next()
        {
            this._StepValue++;
            // Updates are posted only once the window handle exists; before that the step is still
            // counted but not shown.
            if (this._FrmProcess != null && !this._FrmProcess.IsDisposed && this._FrmProcess.IsHandleCreated)
            {
                this._FrmProcess.BeginInvoke(new ThreadStart(() =>
                {
                    // Steps past the maximum are not assigned, because a ProgressBar Value above
                    // Maximum throws. For example, with maximum 3, a third Next makes the step 4
                    // and the bar stays at 3.
                    if (this._StepValue <= _MaxStep)
                    {
                        this._FrmProcess.pb.Value = this._StepValue;
                    }

                    this._FrmProcess.Refresh();
                }));
            }
        }

        /// <summary>
        /// 设置文本，可以用来动态设置文本
        /// </summary>
        /// <param name="displayText">文本</param>
        public void SetDisplayText(string displayText)
        {
            if (this._FrmProcess != null && !this._FrmProcess.IsDisposed && this._FrmProcess.IsHandleCreated)
            {
                this._FrmProcess.BeginInvoke(new ThreadStart(() =>
                {
                    this._FrmProcess.lb.Text = displayText;
                    this._FrmProcess.Refresh();
                }));
            }
        }

        /// <summary>
        /// 释放对象，并关闭显示的进度条，如不关闭，会存在线程无法退出
        /// </summary>
        public void Dispose()
        {
            this._Disposed = true;
            _processVisible = false;
            if (this._FrmProcess != null && !this._FrmProcess.IsDisposed)
            {
                // BeginInvoke needs a created handle, so Dispose waits for the worker to reach
                // that point.
                if (!this._FrmProcess.IsHandleCreated)
                {
                    // 为了避免线程有可能未创建时被释放掉，需要判定线程是否已经执行到Invoke之后
                    while (!this._FrmProcess.IsHandleCreated) { }
                }

                // Close must run on the form's own thread. Closing ends ShowDialog, which lets the
                // worker thread finish and the Join below return.
                this._FrmProcess.BeginInvoke(new ThreadStart(() =>
                {
                    if (this._FrmProcess != null)
                    {
                        try
                        {
                            this._FrmProcess.Close();
                            this._FrmProcess.Dispose();
                        }
                        catch (Exception ex)
                        {
                            string errMsg = ex.Message;
                        }
                    }
                }));
                // The caller's next dialog must not open before this window has closed: opened
                // first, it disables this window, which then ignores the close.
                while (!_ProgressThread.Join(10)) Application.DoEvents();
            }
        }
    }
}
