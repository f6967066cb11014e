/*
 * Describes when a job runs: a start time, an optional stagger that spreads copies of the schedule
 * over minutes, an optional recurrence, and how long to wait for an offline agent. Recurrence is
 * stored as a month count or a second count, and every setter clears the other. RecurUnit and
 * RecurPeriod are derived from whichever count is set on each read. A RunCount of -1 marks a
 * recurring schedule, and Recurs, SkipIfOffline and Staggered are flag views over RunCount,
 * SecondsToWaitForAgent and StaggerInterval. Clone and NextStaggeredSchedule hand out independent
 * copies, each with its own stagger counter.
 */
using System;

namespace Pridavex.Model.Core
{
    public class JobSchedule
    {
        public enum RecurUnitType
        {
            // NOTE: These values are worked around in the Recur logic,
            // change or add with care.
            Second = 1,
            Minute = 60,
            Hour = 60*60,
            Day = 24 * 60 * 60,
            Week = 7 * 24 * 60 * 60,
            /// <summary>
            /// Month has no fixed second count, so SetRecurrence and the RecurUnit and RecurPeriod
            /// accessors test for it before using an enum value as a multiplier or divisor.
            /// </summary>
            Month = 0,
        }

        static Random _Randomizer;

        protected static Random Randomizer
        {
            get
            {
                if (_Randomizer == null)
                {
                    _Randomizer = new Random();
                }
                return _Randomizer;
            }
        }

        public JobSchedule()
        {
            
        }

        /// <summary>
        /// Staggered = false sets the interval to 0, and Recurs = false leaves RunCount at its
        /// initial 1, so this gives a single unstaggered run.
        /// </summary>
        public JobSchedule(DateTime startTime)
        {
            _ExecutionTime = startTime;
            Staggered = false;
            Recurs = false;
        }

        public JobSchedule(DateTime startTime, int offlineTimeout) : this (startTime)
        {
            _SecondsToWaitForAgent = offlineTimeout;
        }

        public JobSchedule(DateTime startTime, RecurUnitType recurUnit, int recurPeriod) : this ( startTime)
        {
            Recurs = true;
            SetRecurrence(recurUnit, recurPeriod);
        }

        public JobSchedule(DateTime startTime, RecurUnitType recurUnit, int recurPeriod, int offlineTimeout) : this(startTime, recurUnit, recurPeriod)
        {
            _SecondsToWaitForAgent = offlineTimeout;
        }

        public JobSchedule(DateTime startTime, bool stagger, float staggerInterval) : this (startTime)
        {
            _StaggerInterval = stagger ? staggerInterval : 0;
        }

        public JobSchedule(DateTime startTime, bool stagger, float staggerInterval, int offlineTimeout) : this (startTime, offlineTimeout)
        {
            _StaggerInterval = stagger ? staggerInterval : 0;
        }

        public JobSchedule(DateTime startTime, bool stagger, float staggerInterval, RecurUnitType recurUnit, int recurPeriod) : this(startTime, recurUnit, recurPeriod)
        {
            _StaggerInterval = stagger ? staggerInterval : 0;
        }

        public JobSchedule(DateTime startTime, bool stagger, float staggerInterval, RecurUnitType recurUnit, int recurPeriod, int offlineTimeout) : this(startTime, recurUnit, recurPeriod, offlineTimeout)
        {
            _StaggerInterval = stagger ? staggerInterval : 0;
        }

        public static JobSchedule Immediate
        {
            get { return new JobSchedule(DateTime.Now.ToLocalTime()); }
        }

        public static JobSchedule ImmediateSkipIfOffline
        {
            get { 
                JobSchedule js = new JobSchedule(DateTime.Now.ToLocalTime()); 
                js.SkipIfOffline = true;
                return js;
            }
        }

        public virtual JobSchedule Clone() 
        {
            // The stagger counter is not carried over, so a clone's first
            // GenerateStaggeredStartTime call returns ExecutionTime unshifted.
            JobSchedule newSchedule = new JobSchedule();
             
            newSchedule.ExecutionTime = ExecutionTime;
            newSchedule.SecondsToWaitForAgent = SecondsToWaitForAgent;
            newSchedule.RunCount = RunCount;

            newSchedule.StaggerInterval = StaggerInterval;

            // Each setter clears the other field, and at most one is non-zero, so only the
            // non-zero one is copied.
            if (MonthPeriod != 0) newSchedule.MonthPeriod = MonthPeriod; 
            else newSchedule.SecondPeriod = SecondPeriod;

            return newSchedule;
        }

        public virtual JobSchedule NextStaggeredSchedule()
        {
            JobSchedule newSchedule = Clone();

            // Clear the stagger so it doesn't go into an infinite loop.
            newSchedule.StaggerInterval = 0;
            // The time comes from this schedule, not the copy, so each call advances this
            // schedule's counter by one. The copy keeps a fixed time, and with its stagger
            // cleared, staggering it later returns that time as is.
            newSchedule.ExecutionTime = GenerateStaggeredStartTime();

            return newSchedule;
        }

        private int schedulesGenerated;

        /// <summary>
        /// Generate the next staggered start time, offset from _ExecutionTime by one more stagger interval each call.
        /// </summary>
        public virtual DateTime GenerateStaggeredStartTime()
        {
            if (!Staggered) return ExecutionTime;

            // The counter is read before it increments, so the first call adds nothing: with an
            // interval of 1.5, successive calls give offsets of 0, 1.5 and 3 minutes.
            float staggerInterval = schedulesGenerated++ * StaggerInterval;

            return ExecutionTime.AddMinutes(staggerInterval);
        }

        private DateTime _ExecutionTime;
        /// <summary>
        /// The time to execute the job.
        /// </summary>
        public virtual DateTime ExecutionTime
        {
            get { return _ExecutionTime; }
            set { _ExecutionTime = value; }
        }
      
        /// <summary>
        /// Does this schedule recur?
        /// </summary>
        public virtual bool Recurs
        {
            get
            {
                // RunCount -1 is the marker for endless recurrence; any other value is read as a
                // run count.
                return RunCount == -1;
            }
            set
            {
                if (value) RunCount = -1;
                else if (RunCount == -1) RunCount = 1;
            }
        }

        int _MonthPeriod;
        int _SecondPeriod;
        private int _RunCount = 1;


        public virtual int RunCount
        {
            get { return _RunCount; }
            set { _RunCount = value; }
        }

        public void SetRecurrence(RecurUnitType recurUnit, int recurPeriod)
        {
            if (recurUnit  == RecurUnitType.Month)
            {
                _MonthPeriod = recurPeriod;
                _SecondPeriod = 0;
                return;
            }
            _MonthPeriod=0;
            // For any unit but Month the period is turned into seconds: Hour with a period of 2
            // gives 3600 × 2 = 7200.
            _SecondPeriod = (int)recurUnit * recurPeriod;
        }

        public virtual RecurUnitType RecurUnit
        {
            get
            {
                // The unit is rebuilt from seconds by taking the largest unit that divides them
                // evenly. So 14 days (1209600 seconds) reads back as Week with RecurPeriod 2, 90
                // seconds reads back as Second, and a zero period reads as Second.
                if (MonthPeriod > 0) return RecurUnitType.Month;
                if (SecondPeriod == 0) return RecurUnitType.Second;
                if (SecondPeriod % (int)RecurUnitType.Week == 0) return RecurUnitType.Week;
                if (SecondPeriod % (int)RecurUnitType.Day == 0) return RecurUnitType.Day;
                if (SecondPeriod % (int)RecurUnitType.Hour == 0) return RecurUnitType.Hour;
                if (SecondPeriod % (int)RecurUnitType.Minute == 0) return RecurUnitType.Minute;
                return RecurUnitType.Second;
            }
            set
            {
                // Changing the unit keeps the number and rescales it: 7200 seconds reads as 2
                // Hours, so setting Day stores 2 × 86400 = 172800. Switching to Month from a zero
                // period stores 1 month.
                if (value == RecurUnitType.Month)
                {
                    MonthPeriod = RecurPeriod == 0 ? 1 : RecurPeriod;
                }
                else SecondPeriod = RecurPeriod * (int) value;
            }
        }

        public virtual int RecurPeriod
        {
            get
            {
                if (RecurUnit == RecurUnitType.Month) return MonthPeriod;
                // The division leaves no remainder, because RecurUnit only picks a unit that
                // divides SecondPeriod.
                return SecondPeriod / (int)RecurUnit;
            }
            set
            {
                // The setter keeps whatever unit is currently derived, so order matters. On an
                // empty schedule the unit is Second, so RecurPeriod = 2 stores 2 seconds, and a
                // following RecurUnit = Hour turns that into 7200.
                if (RecurUnit == RecurUnitType.Month) MonthPeriod = value;
                else SecondPeriod = value * (int)RecurUnit;
            }
        }

        public string RecurString
        {
            get
            {
                if (!Recurs) return "";

                // A period of 0 or 1 drops the number, giving "Every Hour"; larger ones give text
                // such as "Every 3 Days". A non-recurring schedule yields an empty string whatever
                // its period.
                return RecurPeriod <= 1 ? "Every " + RecurUnit : "Every " + RecurPeriod + " " + RecurUnit + "s";
            }
        }

        private int _SecondsToWaitForAgent;

        /// <summary>
        /// The number of seconds to wait for the agent to come online
        /// before skipping the script.
        /// </summary>
        public virtual int SecondsToWaitForAgent
        {
            get { return _SecondsToWaitForAgent; }
            set { _SecondsToWaitForAgent = value; }
        }

        /// <summary>
        /// Determines if this Schedule should skip if the agent (or local server if admin)
        /// is currently offline.
        /// </summary>
        public bool SkipIfOffline
        {
            get { return SecondsToWaitForAgent > 0; }
            // Turning the flag on sets a 900-second wait only when no wait is set, keeping any
            // existing positive timeout. Turning it off zeros the wait.
            set { if (!value) SecondsToWaitForAgent = 0; else if (!SkipIfOffline) SecondsToWaitForAgent = 900;  }
        }

        /// <summary>
        /// The number of months between executing the schedule.
        /// </summary>
        public virtual int MonthPeriod
        {
            get { return _MonthPeriod; }
            set
            {
                _SecondPeriod = 0;
                _MonthPeriod = value;
            }
        }

        /// <summary>
        /// The number of seconds between executing the schedule
        /// </summary>
        public virtual int SecondPeriod
        {
            get { return _SecondPeriod; }
            set
            {
                _MonthPeriod = 0;
                _SecondPeriod = value;
            }
        }

        private float _StaggerInterval;

        public virtual float StaggerInterval
        {
            get { return _StaggerInterval; }
            set { _StaggerInterval = value; }
        }

        public virtual bool Staggered
        {
            get { return _StaggerInterval > 0; }
            // Turning staggering on sets a 1-minute interval only when none is set. The unit is
            // minutes because GenerateStaggeredStartTime adds the interval with AddMinutes.
            set { if (!value) _StaggerInterval = 0; else if (_StaggerInterval == 0) _StaggerInterval = 1; }
        }

        public override string ToString()
        {
            return ExecutionTime + " " + RecurString;
        }
    }
}
