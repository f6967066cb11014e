using System;
using System.Collections.Generic;
using System.Reflection;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using NHibernate.Criterion;
using Rhino.Commons;

namespace Pridavex.Service.ScheduledTasks
{
	/// <summary>
	/// Keeps the scheduled tasks as ScheduledTask rows: RegisterTaskAssembly stores one row per
	/// [ScheduledTask] method of each [ContainsScheduledTasks] class; RunDueTasks, called by the
	/// periodic batch, runs the tasks whose interval has passed (highest priority first), each in a
	/// unit of work of its own, and records when each ran and whether it succeeded.
	/// </summary>
	public class TaskRunner
	{
		private TaskRunner() { }

		private static TaskRunner _Instance = null;
		public static TaskRunner Instance
		{
			get
			{
				if (_Instance == null)
					_Instance = new TaskRunner();

				return _Instance;
			}
		}

		/// <summary>
		/// Stores the tasks of the assembly in the current unit of work.
		/// </summary>
		public void RegisterTaskAssembly(Assembly asm)
		{
			foreach (Type type in asm.GetTypes())
			{
				if (!type.IsDefined(typeof(ContainsScheduledTasksAttribute), false))
					continue;
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
				{
					object[] attributes = method.GetCustomAttributes(typeof(ScheduledTaskAttribute), true);
					if (attributes.Length == 0)
						continue;
					ScheduledTaskAttribute attribute = (ScheduledTaskAttribute)attributes[0];
					UnitOfWork.CurrentSession.Save(new ScheduledTask(type, method.Name, attribute.Interval, attribute.Priority, null));
					log.Info("Registered scheduled task " + type.Name + "." + method.Name);
				}
			}
		}

		/// <summary>
		/// Runs the tasks due now and returns their messages.
		/// </summary>
		public ICollection<string> RunDueTasks()
		{
			DateTime now = DateTime.Now;
			IList<ScheduledTask> due = new List<ScheduledTask>();
			using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
			{
				foreach (ScheduledTask task in UnitOfWork.CurrentSession.CreateCriteria(typeof(ScheduledTask)).AddOrder(Order.Desc("Priority")).List<ScheduledTask>())
				{
					if (task.ExceededNextRunThreshhold(now))
						due.Add(task);
				}
			}

			List<string> messages = new List<string>();
			foreach (ScheduledTask task in due)
			{
				messages.AddRange(Run(task));
			}
			return messages;
		}

		private ICollection<string> Run(ScheduledTask task)
		{
			DateTime startedAt = DateTime.Now;
			ICollection<string> messages;
			bool succeeded;
			try
			{
				using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
				{
					messages = task.Execute() ?? new List<string>();
					UnitOfWork.CurrentSession.Flush();
				}
				succeeded = true;
			}
			catch (Exception ex)
			{
				// the task's own exception, not the reflection wrapper around it
				Exception cause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
				log.Error("Scheduled task " + task.ConciseName + " failed", cause);
				messages = new List<string> { task.ConciseName + " failed: " + cause.Message };
				succeeded = false;
			}

			using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
			{
				With.Transaction(delegate
				{
					ScheduledTask stored = UnitOfWork.CurrentSession.Get<ScheduledTask>(task.Id);
					stored.LastRunAt = startedAt;
					if (succeeded)
						stored.LastSuccessAt = DateTime.Now;
					else
						stored.LastFailureAt = DateTime.Now;
				});
			}
			return messages;
		}

		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(TaskRunner));
	}
}
