/*
 * Binds one Device to one PerDeviceTask under its own Guid id and keeps the times of the last
 * attempt and the last success. These are plain mutable properties with no checks.
 */
#region Using Directives

using System;
using NHibernate.Validator.Constraints;

#endregion

namespace Pridavex.Collector.Monitoring.Model
{
    #region Using Directives

    #endregion

    public class PerDeviceTaskAssignment
    {
        #region Fields

        private Guid _id;
        private Device _device;
        /// <summary>
        /// Both timestamps are nullable, so an assignment may have no attempt or success recorded.
        /// Nothing here orders LastAttempt against LastSuccess.
        /// </summary>
        private DateTime? _lastAttempt;
        private DateTime? _lastSuccess;
        private PerDeviceTask _task;

        #endregion

        #region Properties

        public virtual Guid Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Device equality compares only Id, so two Device objects with the same Id count as equal
        /// even when their other fields differ.
        /// </summary>
        public virtual Device Device
        {
            get
            {
                return this._device;
            }
            set
            {
                this._device = value;
            }
        }

        public virtual DateTime? LastAttempt
        {
            get { return this._lastAttempt; }
            set { this._lastAttempt = value; }
        }

        public virtual DateTime? LastSuccess
        {
            get { return this._lastSuccess; }
            set { this._lastSuccess = value; }
        }

        public virtual PerDeviceTask Task
        {
            get
            {
                return this._task;
            }
            set
            {
                this._task = value;
            }
        }

        #endregion
    }
}
