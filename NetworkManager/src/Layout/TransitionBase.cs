/*
 * Holds the target object, endpoints and length in milliseconds of a timed transition, and turns
 * elapsed time into progress for derived types. The clock starts on the first read of elapsed
 * time, not at construction. Elapsed gives a progress fraction from 0 to 1, and derived types
 * share the protected from, to, value and stopwatch fields.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace NetworkManager.Layout
{
    public class TransitionBase
    {
        private object _target;
        private int _duration;
        protected double _from;
        protected double _to;
        protected double _value;
        protected Stopwatch _stopwatch;

        /// <summary>
        /// Uses a default duration of 500 milliseconds.
        /// </summary>
        public TransitionBase(object target, double from, double to)
          : this(target, from, to, 500)
        { }

        public TransitionBase(object target, double from, double to, int duration)
        {
            if (duration < 0)
            {
                throw new ArgumentOutOfRangeException("duration");
            }

            _target = target;
            _from = from;
            _to = to;
            // NaN marks that no value has been computed yet.
            _value = double.NaN;
            _duration = duration;
        }

        public object Target
        {
            get
            {
                return this._target;
            }
        }

        public int Duration
        {
            get
            {
                return this._duration;
            }
        }

        public double From
        {
            get
            {
                return _from;
            }
        }

        public double To
        {
            get
            {
                return _to;
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
        }

        public int ElapsedMilliseconds
        {
            get
            {
                // The clock starts on the first read, so progress counts from then.
                if (_stopwatch == null)
                {
                    _stopwatch = Stopwatch.StartNew();
                }

                return (int)_stopwatch.ElapsedMilliseconds;
            }
        }

        protected float Elapsed
        {
            get
            {
                // This also covers a zero duration, returning 1 before the division below could
                // divide by zero.
                if (ElapsedMilliseconds >= Duration)
                {
                    return 1.0f;
                }

                // For example, 250 ms into a 500 ms transition gives 0.5.
                float elapsed = (float)ElapsedMilliseconds / Duration;
                // Elapsed time is read again here and may have passed the duration since the check
                // above, so the fraction is clamped a second time.
                if (elapsed >= 1.0f)
                {
                    return 1.0f;
                }

                return elapsed;
            }
        }
    }
}
