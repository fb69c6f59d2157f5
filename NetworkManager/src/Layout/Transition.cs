using System;
using System.Windows.Forms;

namespace NetworkManager.Layout
{
    /// <summary>
    /// Runs a TransitionBase on a UI timer: each tick fills Value from the elapsed share of the
    /// duration and tells the target, which is told once more when the value reaches To.
    /// </summary>
    public class Transition : TransitionBase
    {
        private Timer m_kTimer;
        private ITransitionTarget m_kTarget;

        public Transition(object _kTarget, double _dFrom, double _dTo)
            : base(_kTarget, _dFrom, _dTo)
        { }

        public void Start(ITransitionTarget _kTarget)
        {
            m_kTarget = _kTarget;
            _value = _from;
            m_kTarget.OnStart(this);

            m_kTimer = new Timer();
            m_kTimer.Interval = 15;
            m_kTimer.Tick += OnTick;
            m_kTimer.Start();
        }

        private void OnTick(object _kSender, EventArgs _e)
        {
            float fElapsed = Elapsed;
            _value = _from + (_to - _from) * fElapsed;
            m_kTarget.OnChanged(this);

            if (fElapsed >= 1.0f)
            {
                m_kTimer.Stop();
                m_kTimer.Dispose();
                m_kTarget.OnCompleted(this);
            }
        }
    }
}
