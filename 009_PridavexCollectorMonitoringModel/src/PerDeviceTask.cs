/*
 * Holds the shared settings and device assignments of a task that runs per device, and leaves only
 * JobKey to subclasses. Assignments are keyed by device Id, so assigning or unassigning the same
 * device more than once changes nothing.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.Collector.Monitoring.Model
{
    public abstract class PerDeviceTask
    {
        private Guid _id;
        private string _name;
        private string _description;
        private DateTime? _lastTriggered;
        private int _minuteInterval;
        private int _retryMinuteInterval;

        /// <summary>
        /// Starts empty so a new task can accept devices at once. Replacing it through the setter
        /// with null would make AssignDevice and UnassignDevice throw.
        /// </summary>
        private IDictionary<Guid, PerDeviceTaskAssignment> _assignments = new Dictionary<Guid, PerDeviceTaskAssignment>();

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual DateTime? LastTriggered
        {
            get { return _lastTriggered; }
            set { _lastTriggered = value; }
        }

        public virtual int MinuteInterval
        {
            get { return _minuteInterval; }
            set { _minuteInterval = value; }
        }

        public virtual int RetryMinuteInterval
        {
            get { return _retryMinuteInterval; }
            set { _retryMinuteInterval = value; }
        }

        /// <summary>
        /// Each subclass supplies its own key, since no default exists here.
        /// </summary>
        public abstract string JobKey { get; }

        public virtual IDictionary<Guid, PerDeviceTaskAssignment> Assignments
        {
            get { return _assignments; }
            set { _assignments = value; }
        }

        public virtual void AssignDevice(Device device)
        {
            // A device already assigned keeps its existing entry, so Add never meets a duplicate
            // key.
            if (Assignments.ContainsKey(device.Id))
            {
                return;
            }

            // The assignment links back to this task as well as the device.
            Assignments.Add(device.Id, new PerDeviceTaskAssignment
            {
                Device = device,
                Task = this,
            });
        }

        public virtual void UnassignDevice(Device device)
        {
            // A device that is not assigned is ignored, so unassigning twice is harmless.
            if (!Assignments.ContainsKey(device.Id))
            {
                return;
            }

            Assignments.Remove(device.Id);
        }
    }
}
