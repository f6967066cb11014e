/*
 * Describes when a job runs: a start time, a run count where -1 means it recurs without end, a
 * recurrence period, a stagger interval in minutes and a wait time for an offline agent. The
 * recurrence is stored as a raw count of either months or seconds, and RecurUnit and RecurPeriod
 * work out the unit and period from it on each read. Constructors chain through the start-time
 * constructor, which sets the non-recurring, non-staggered defaults. Repeated calls to
 * NextStaggeredSchedule share one counter, so each call gives a copy whose start is one more
 * interval later.
 */
namespace Pridavex.Model
{
    using System;

    public class JobSchedule
    {
        /// <summary>
        /// A positive value is a run count; -1 is the marker the Recurs property uses for endless
        /// recurrence.
        /// </summary>
        private int _RunCount = 1;
        private static System.Random _Randomizer;
        private System.DateTime _ExecutionTime;
        private int _MonthPeriod;
        private int _SecondPeriod;
        /// <summary>
        /// Counts how many staggered start times have been handed out, so each call to
        /// GenerateStaggeredStartTime gets a later offset; Clone does not copy it.
        /// </summary>
        private int schedulesGenerated;
        private int _SecondsToWaitForAgent;
        private float _StaggerInterval;

        protected static System.Random Randomizer
        {
            get {
                if (_Randomizer == null)
                {
                    _Randomizer = new System.Random();
                }
                return _Randomizer;
            }
        }

        public JobSchedule()
        {
        }

        public JobSchedule(System.DateTime startTime) : this()
        {
            // Setting Staggered and Recurs to false sets the stagger interval to 0 and keeps
            // RunCount at 1, so every chained constructor starts from these defaults.
            this._ExecutionTime = startTime;
            this.Staggered = false;
            this.Recurs = false;
        }

        public JobSchedule(System.DateTime startTime, int offlineTimeout) : this(startTime)
        {
            this._SecondsToWaitForAgent = offlineTimeout;
        }

        public JobSchedule(System.DateTime startTime, RecurUnitType recurUnit, int recurPeriod) : this(startTime)
        {
            this.Recurs = true;
            this.SetRecurrence(recurUnit, recurPeriod);
        }

        public JobSchedule(System.DateTime startTime, RecurUnitType recurUnit, int recurPeriod, int offlineTimeout) : this(startTime, recurUnit, recurPeriod)
        {
            this._SecondsToWaitForAgent = offlineTimeout;
        }

        public JobSchedule(System.DateTime startTime, bool stagger, float staggerInterval) : this(startTime)
        {
            // A negative interval passed with stagger set to true is still stored, but Staggered
            // reads false because it only tests for a value above zero.
            this._StaggerInterval = stagger ? staggerInterval : 0f;
        }

        public JobSchedule(System.DateTime startTime, bool stagger, float staggerInterval, int offlineTimeout) : this(startTime, offlineTimeout)
        {
            this._StaggerInterval = stagger ? staggerInterval : 0f;
        }

        public JobSchedule(System.DateTime startTime, bool stagger, float staggerInterval, RecurUnitType recurUnit, int recurPeriod) : this(startTime, recurUnit, recurPeriod)
        {
            this._StaggerInterval = stagger ? staggerInterval : 0f;
        }

        public JobSchedule(System.DateTime startTime, bool stagger, float staggerInterval, RecurUnitType recurUnit, int recurPeriod, int offlineTimeout) : this(startTime, recurUnit, recurPeriod, offlineTimeout)
        {
            this._StaggerInterval = stagger ? staggerInterval : 0f;
        }

        public virtual JobSchedule Clone()
        {
            // Order matters here: the MonthPeriod setter clears the second period, so SecondPeriod
            // must be assigned after it or it would be lost. RunCount is copied, so Recurs carries
            // over.
            return new JobSchedule { ExecutionTime = this.ExecutionTime, SecondsToWaitForAgent = this.SecondsToWaitForAgent, RunCount = this.RunCount, StaggerInterval = this.StaggerInterval, MonthPeriod = this.MonthPeriod, SecondPeriod = this.SecondPeriod };
        }

        public virtual JobSchedule NextStaggeredSchedule()
        {
            // The copy gets an interval of 0, so it is not staggered itself, while this instance's
            // counter moves forward.
            JobSchedule schedule = this.Clone();
            schedule.StaggerInterval = 0f;
            schedule.ExecutionTime = this.GenerateStaggeredStartTime();
            return schedule;
        }

        public virtual System.DateTime GenerateStaggeredStartTime()
        {
            if (!this.Staggered)
            {
                return this.ExecutionTime;
            }
            // The post-increment makes the first call return the start time unchanged. With an
            // interval of 1.5, calls give offsets of 0, 1.5 and 3 minutes.
            float num = this.schedulesGenerated++ * this.StaggerInterval;
            return this.ExecutionTime.AddMinutes((double)num);
        }

        public override string ToString()
        {
            return (this.ExecutionTime + " " + this.RecurString);
        }

        public virtual System.DateTime ExecutionTime
        {
            get
            {
                return this._ExecutionTime;
            }
            set
            {
                this._ExecutionTime = value;
            }
        }

        public virtual bool Recurs
        {
            get
            {
                // Recurrence is encoded only through RunCount; there is no separate flag.
                return (this.RunCount == -1);
            }
            set
            {
                if (value)
                {
                    this.RunCount = -1;
                }
                else if (this.RunCount == -1)
                {
                    // Turning recurrence off resets the count only when it was the -1 marker, so a
                    // set count such as 5 is left as it is.
                    this.RunCount = 1;
                }
            }
        }

        public virtual int RunCount
        {
            get
            {
                return this._RunCount;
            }
            set
            {
                this._RunCount = value;
            }
        }

        public void SetRecurrence(RecurUnitType recurUnit, int recurPeriod)
        {
            if (recurUnit == RecurUnitType.Month)
            {
                this._MonthPeriod = recurPeriod;
                this._SecondPeriod = 0;
            }
            else
            {
                this._MonthPeriod = 0;
                // Periods other than months become seconds. For example, Day with a period of 2
                // gives 86400 * 2 = 172800.
                this._SecondPeriod = ((int) recurUnit) * recurPeriod;
            }
        }

        public virtual RecurUnitType RecurUnit
        {
            get
            {
                // The unit is inferred by testing the largest divisor first. For 172800 seconds
                // the Week test fails and the Day test passes, so the result is Day. A zero period
                // reads as Second.
                if (this.MonthPeriod > 0)
                {
                    return RecurUnitType.Month;
                }
                if (this.SecondPeriod == 0)
                {
                    return RecurUnitType.Second;
                }
                if ((this.SecondPeriod % 0x93a80) == 0)
                {
                    return RecurUnitType.Week;
                }
                if ((this.SecondPeriod % 0x15180) == 0)
                {
                    return RecurUnitType.Day;
                }
                if ((this.SecondPeriod % 0xe10) == 0)
                {
                    return RecurUnitType.Hour;
                }
                if ((this.SecondPeriod % 60) == 0)
                {
                    return RecurUnitType.Minute;
                }
                return RecurUnitType.Second;
            }
            set
            {
                // This rescales the current period into the new unit, so changing from 2 Hours to
                // Day gives 2 Days. Switching away from Month reads the month period first and
                // then clears MonthPeriod so the new unit takes effect.
                if (value != RecurUnitType.Month)
                {
                    int period = this.RecurPeriod;
                    this._MonthPeriod = 0;
                    this.SecondPeriod = ((int) value) * period;
                }
                else
                {
                    // RecurPeriod is read while the unit is still the old one, so 2 Hours becomes
                    // 2 months. A zero period becomes 1 so the month unit can be detected
                    // afterwards.
                    this.MonthPeriod = (this.RecurPeriod == 0) ? 1 : this.RecurPeriod;
                }
            }
        }

        public virtual int RecurPeriod
        {
            get
            {
                if (this.RecurUnit == RecurUnitType.Month)
                {
                    return this.MonthPeriod;
                }
                // Divides by the inferred unit, so 172800 seconds gives a period of 2.
                return (this.SecondPeriod / ((int) this.RecurUnit));
            }
            set
            {
                // The unit comes from the current stored period, so setting 3 on 7200 seconds
                // (Hour) gives 10800. With a zero period the unit reads as Second, so the value
                // becomes plain seconds.
                if (this.RecurUnit == RecurUnitType.Month)
                {
                    this.MonthPeriod = value;
                }
                else
                {
                    this.SecondPeriod = ((int) this.RecurUnit) * value;
                }
            }
        }

        public virtual int SecondsToWaitForAgent
        {
            get
            {
                return this._SecondsToWaitForAgent;
            }
            set
            {
                this._SecondsToWaitForAgent = value;
            }
        }

        public virtual int MonthPeriod
        {
            get
            {
                return this._MonthPeriod;
            }
            set
            {
                // Clearing the second period keeps only one of the two representations active.
                this._SecondPeriod = 0;
                this._MonthPeriod = value;
            }
        }

        public virtual int SecondPeriod
        {
            get
            {
                return this._SecondPeriod;
            }
            set
            {
                this._SecondPeriod = value;
            }
        }

        public virtual float StaggerInterval
        {
            get
            {
                return this._StaggerInterval;
            }
            set
            {
                this._StaggerInterval = value;
            }
        }

        public virtual bool Staggered
        {
            get
            {
                return (this._StaggerInterval > 0f);
            }
            set
            {
                if (!value)
                {
                    this._StaggerInterval = 0f;
                }
                else if (value && (this._StaggerInterval == 0f))
                {
                    // Turning staggering on with no interval set defaults the interval to 1 minute
                    // and keeps any positive interval already there.
                    this._StaggerInterval = 1f;
                }
            }
        }

        public string RecurString
        {
            get
            {
                if (!this.Recurs)
                {
                    return "";
                }
                // Gives text such as "Every 3 Hours" or "Every Day". A period of 0 or 1 takes the
                // singular form.
                return ((this.RecurPeriod > 1) ? ("Every " + this.RecurPeriod + " " + this.RecurUnit + "s") : ("Every " + this.RecurUnit));
            }
        }

        public bool SkipIfOffline
        {
            get
            {
                // A wait time of zero means the job is not skipped when the agent is offline.
                return (this.SecondsToWaitForAgent > 0);
            }
            set
            {
                if (!value)
                {
                    this.SecondsToWaitForAgent = 0;
                }
                else if (!this.SkipIfOffline)
                {
                    // Enabling the option sets a default wait of 900 only if no positive wait is
                    // set yet.
                    this.SecondsToWaitForAgent = 0x384;
                }
            }
        }

        public static JobSchedule Immediate
        {
            get
            {
                return new JobSchedule(System.DateTime.Now.ToLocalTime());
            }
        }

        public static JobSchedule ImmediateSkipIfOffline
        {
            get
            {
                // The object initializer runs after the constructor, so the default wait is
                // applied on top of the plain immediate schedule.
                return new JobSchedule(System.DateTime.Now.ToLocalTime()) { SkipIfOffline = true };
            }
        }

        /// <summary>
        /// Each value other than Month is the number of seconds in one unit, and SetRecurrence and
        /// RecurPeriod multiply or divide by it. Month is 0 because months are counted separately
        /// in MonthPeriod.
        /// </summary>
        public enum RecurUnitType
        {
            Second = 1,
            Minute = 60,
            Hour = 0xe10,
            Day = 0x15180,
            Week = 0x93a80,
            Month = 0
        }
    }
}
