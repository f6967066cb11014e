/*
 * Describes one scheduled job as a class plus a public method name, and runs it by reflection. The
 * class is stored by its assembly-qualified name and is resolved again on each use. Execute checks
 * that the method carries ScheduledTaskAttribute and returns ICollection<string>, then calls it on
 * a fresh instance. The last success and failure times drive Failed, FinishedAt and NextRunAt, so
 * NextRunAt only moves forward when they are updated after a run. Equality goes by class and
 * method name. TaskInterval counts seconds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pridavex.Model.CentralSystem.ScheduledTasks
{
    public class ScheduledTask
    {
        private string _FullClassName;
        private string _ShortClassName;
        private int _Id;
        private TaskInterval _Interval;
        private DateTime? _LastFailureAt;
        private DateTime? _LastRunAt;
        private DateTime? _LastSuccessAt;
        private string _MethodName;
        private TaskPriority _Priority;

        /// <summary>
        /// Leaves every field unset. FullClassName and MethodName must be assigned before
        /// ActualClass, ConciseName or Execute are used, because Type.GetType(null) throws
        /// ArgumentNullException.
        /// </summary>
        public ScheduledTask()
        {
        }

        /// <summary>
        /// The parameters share the field names, hence the this. on each assignment. Success and
        /// failure times stay null, so FinishedAt is null and NextRunAt gives DateTime.MinValue,
        /// which makes a new task due at once.
        /// </summary>
        public ScheduledTask(Type clazz, string _MethodName, TaskInterval _Interval, TaskPriority _Priority, DateTime? _LastRunAt)
        {
            _FullClassName = clazz.AssemblyQualifiedName;
            _ShortClassName = clazz.Name;
            this._MethodName = _MethodName;
            this._Interval = _Interval;
            this._Priority = _Priority;
            this._LastRunAt = _LastRunAt;
        }

        public virtual string FullClassName
        {
            get { return _FullClassName; }
            set { _FullClassName = value; }
        }

        public virtual string MethodName
        {
            get { return _MethodName; }
            set { _MethodName = value; }
        }

        public virtual TaskInterval Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public virtual TaskPriority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public virtual DateTime? LastRunAt
        {
            get { return _LastRunAt; }
            set { _LastRunAt = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual DateTime? LastSuccessAt
        {
            get { return _LastSuccessAt; }
            set { _LastSuccessAt = value; }
        }

        public virtual DateTime? LastFailureAt
        {
            get { return _LastFailureAt; }
            set { _LastFailureAt = value; }
        }


        public virtual Type ActualClass
        {
            get
            {
                // Type.GetType returns null when the name cannot be resolved. ActualMethod,
                // ConciseName and Execute then fail with NullReferenceException.
                return Type.GetType(FullClassName);
            }
        }

        public virtual MethodInfo ActualMethod
        {
            get
            {
                // GetMethod by name alone sees only public methods, and it throws
                // AmbiguousMatchException when the name is overloaded.
                return ActualClass.GetMethod(MethodName);
            }
        }

        public virtual string ConciseName
        {
            get
            {
                return ActualClass.Name + "." + MethodName;
            }
        }

        public virtual bool Failed
        {
            get
            {
                // True when only a failure is recorded, or when the failure is strictly later than
                // the success. With equal times, or no failure at all, it is false. For example, a
                // success at 09:00 and a failure at 09:05 give true.
                return (LastSuccessAt == null && LastFailureAt != null)
                    || (LastFailureAt != null && LastSuccessAt != null && LastFailureAt > LastSuccessAt);
            }
        }

        public virtual DateTime? FinishedAt
        {
            get
            {
                if (LastFailureAt != null && LastSuccessAt == null)
                {
                    return LastFailureAt;
                }
                if (LastFailureAt == null && LastSuccessAt != null)
                {
                    return LastSuccessAt;
                }
                if (LastFailureAt == null && LastSuccessAt == null)
                {
                    return null;
                }
                // Both times are set by this point. The later one wins, and a tie returns
                // LastSuccessAt.
                if (LastFailureAt.Value > LastSuccessAt.Value)
                {
                    return LastFailureAt;
                }
                return LastSuccessAt;
            }
        }

        public virtual string ShortClassName
        {
            get
            {
                // Refills from the resolved type whenever the cached name is null or empty, so
                // assigning an empty string does not stick.
                if (string.IsNullOrEmpty(_ShortClassName))
                {
                    _ShortClassName = ActualClass.Name;
                }
                return _ShortClassName;
            }
            set
            {
                _ShortClassName = value;
            }
        }

        public virtual DateTime NextRunAt(DateTime givenCurrentTime)
        {
            if (FinishedAt == null)
                return DateTime.MinValue;
            // The result depends only on FinishedAt and Interval. For example, a finish at
            // 10:00:00 with Every15Minutes (900) gives 10:15:00.
            return FinishedAt.Value.AddSeconds((int)Interval);
        }

        public virtual bool ExceededNextRunThreshhold(DateTime time)
        {
            // The test is inclusive, so a task is due at exactly NextRunAt. A task that never
            // finished is always due, because every time is at least DateTime.MinValue.
            return time >= NextRunAt(time);
        }

        public virtual ICollection<string> Execute()
        {
            var type = ActualClass;
            var method = type.GetMethod(MethodName);

            if (method.GetCustomAttributes(typeof(ScheduledTaskAttribute), true).Length == 0)
            {
                throw new Exception(string.Format("Scheduled Task '{0}' is not marked with the ScheduledTaskAttribute", ConciseName));
            }
            // The declared return type is what gets tested. A method declared to return
            // List<string> passes, but one declared as object fails even if it hands back a
            // collection.
            if (!typeof(ICollection<string>).IsAssignableFrom(method.ReturnType))
            {
                throw new Exception(string.Format("Scheduled Task '{0}' needs to return ICollection<string> (a set of messages)", ConciseName));
            }
            // The task class needs a public parameterless constructor. Each run gets a new
            // instance, so instance fields never carry over between runs.
            var instance = Activator.CreateInstance(type);
            // The call passes no arguments, so the method must take none. An exception thrown
            // inside it surfaces wrapped in TargetInvocationException.
            var result = (type.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, instance, null));
            return result as ICollection<string>;
        }

        public virtual bool Equals(ScheduledTask obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Id and the timestamps are ignored, so two records for the same class and method
            // compare equal.
            return Equals(obj._FullClassName, _FullClassName) && Equals(obj._MethodName, _MethodName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so an instance of a subclass never equals a
            // ScheduledTask.
            if (obj.GetType() != typeof(ScheduledTask)) return false;
            return Equals((ScheduledTask)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same two fields that Equals uses, so equal tasks get equal hash
                // codes; unchecked lets the multiply wrap on overflow.
                return ((_FullClassName != null ? _FullClassName.GetHashCode() : 0) * 397) ^ (_MethodName != null ? _MethodName.GetHashCode() : 0);
            }
        }
    }

    /// <summary>
    /// NextRunAt adds these values as seconds. Names do not follow numeric order: EveryFewMinutes
    /// is 130, while Every2MinutesAndAHalf is 150. Default and Frequent alias EveryDay and
    /// Every15Minutes.
    /// </summary>
    public enum TaskInterval
    {
        EveryMinuteOrSo = 70,
        EveryMinuteAndAHalf = 90, // 1:30
        Every2Minutes = 2 * 60,
        Every2MinutesAndAHalf = (int)(2.5 * 60),
        Every3Minutes = 3 * 60,
        EveryFewMinutes = 130, // 2:10
        Every15Minutes = 15 * 60, // 15:00
        EveryFewHours = 3 * 60 * 60, // 3 hrs
        EveryDay = 24 * 60 * 60, // 24 hrs
        EveryMonth = 30 * 24 * 60 * 60, // 30 days
        Default = EveryDay,
        EveryTwoHours = 2 * 60 * 60, // 2 hrs
        Frequent = Every15Minutes,
    }
    public enum TaskPriority
    {
        Low = 0,
        Medium = 1,
        High = 2,
        Critical = 3,
        Normal = Medium,
    }
}
