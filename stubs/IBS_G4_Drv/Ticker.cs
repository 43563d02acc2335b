// Stand-in for the ticking part of the controller driver library, written from what
// AppIoExplorer calls: a background thread that raises OnEnable once, then OnTick every
// Intervall ms until it is disabled, then OnDisable.
using System;
using System.Threading;

namespace RenbeTo.Common.Ticker
{
    public delegate void TickerHandler(object sender);

    public delegate void TickerDiagnosticHandler(Exception exceptionData);

    public class Ticker : IDisposable
    {
        private volatile bool _ready;
        private volatile bool _disableRequested;

        public event TickerHandler OnEnable;
        public event TickerHandler OnTick;
        public event TickerHandler OnDisable;
        public event TickerDiagnosticHandler OnDiagnostic;

        /// <summary>
        /// Milliseconds between two ticks.
        /// </summary>
        public int Intervall { get; set; }

        /// <summary>
        /// True from Enable until the tick thread has ended.
        /// </summary>
        public bool Ready
        {
            get { return _ready; }
        }

        public virtual bool Enable()
        {
            if (_ready)
                return true;
            _disableRequested = false;
            _ready = true;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        /// <summary>
        /// Ends the ticking after the current tick without waiting for the tick thread, so it may
        /// be called from inside a tick.
        /// </summary>
        public void Disable()
        {
            _disableRequested = true;
        }

        public void Disable(bool immediately)
        {
            Disable();
        }

        protected void RaiseDiagnostic(Exception exceptionData)
        {
            if (OnDiagnostic != null)
                OnDiagnostic(exceptionData);
        }

        private void Run()
        {
            try
            {
                if (OnEnable != null)
                    OnEnable(this);
                while (!_disableRequested)
                {
                    Thread.Sleep(Intervall);
                    if (!_disableRequested && OnTick != null)
                        OnTick(this);
                }
                if (OnDisable != null)
                    OnDisable(this);
            }
            finally
            {
                _ready = false;
            }
        }

        public void Dispose()
        {
            Disable();
        }
    }
}
