/*
 * Drives antivirus updates for one AVFeature parent. Update picks a source (file repository or
 * KServer) and a script id from the requested options, the parent's LAN setting and its client
 * version. It then replaces any pending update job in Parent.AVJobs with a new one keyed by script
 * id. MarkUpdateSucceeded and MarkUpdateFailed record the outcome on UpdateProgress, and a failed
 * file-repository attempt on a current client can start a fresh Internet update. A LAN update may
 * also have a proxied job, kept under "telsavia.lanupdate" and cancelled together with the rest.
 */
using System;
using Iesi.Collections.Generic;
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Model.Antivirus {
	public class UpdaterComponent {
		public UpdaterComponent() {
		}

		public UpdaterComponent(AVFeature parent) {
			this.parent = parent;
		}

		private AVFeature parent;
		private Job _LanUpdateJob;
		private DateTime? _LastUpdateTime;
		private DateTime? _RequestUpdateAt;
		private Script _LanUpdateScript;
		private Progress _UpdateProgress = new Progress();
		private UpdateSourceType _UpdateSource;
		private UpdateSourceType _LastUpdateAttemptSource;

		/// <summary>
		/// Both dependencies are resolved from OldIoC on the first read of their property and then
		/// kept. Assigning a value before that read means OldIoC is never asked.
		/// </summary>
		private IUpdateLANScriptFactory _UpdateLANScriptFactory;
		private IRepository<Script> _ScriptRepository;

		public virtual AVFeature Parent {
			get { return parent; }
			set { parent = value; }
		}

		public virtual Progress UpdateProgress {
			get { return _UpdateProgress; }
			set { _UpdateProgress = value; }
		}

		public virtual UpdateSourceType UpdateSource {
			get { return _UpdateSource; }
			set { _UpdateSource = value; }
		}

		public virtual DateTime? RequestUpdateAt {
			get { return _RequestUpdateAt; }
			set { _RequestUpdateAt = value; }
		}

		public virtual Script LanUpdateScript {
			get { return _LanUpdateScript; }
			set { _LanUpdateScript = value; }
		}

		public virtual UpdateSourceType LastUpdateAttemptSource
		{
			get { return _LastUpdateAttemptSource; }
			set { _LastUpdateAttemptSource = value; }
		}

        public IUpdateLANScriptFactory UpdateLANScriptFactory
        {
            get
            {
                if (_UpdateLANScriptFactory == null)
                {
                    _UpdateLANScriptFactory = OldIoC.Resolve<IUpdateLANScriptFactory>();
                }
                return _UpdateLANScriptFactory;
            }
            set { _UpdateLANScriptFactory = value; }
        }

        public IRepository<Script> ScriptRepository
        {
            get
            {
                if (_ScriptRepository == null)
                {
                    _ScriptRepository = OldIoC.Resolve<IRepository<Script>>();
                }
                return _ScriptRepository;
            }
            set { _ScriptRepository = value; }
        }

		public virtual void RequestUpdate(JobSchedule js) {
			// Stores only the execution time of the next staggered slot; Update clears it again
			// through CancelUpdateRequest.
			RequestUpdateAt = js.NextStaggeredSchedule().ExecutionTime;
		}

		public virtual void CancelUpdateRequest() {
			RequestUpdateAt = null;
		}

        public virtual void Update()
        {
            // Resolves to the Update(JobSchedule) overload, so a bare call means an immediate
            // schedule with DefaultSource.
            Update(JobSchedule.Immediate);
        }

        public virtual void Update(JobSchedule schedule) {
            Update(schedule, new UpdateOptions[] { UpdateOptions.DefaultSource });
        }

		/// <summary>
		/// Launches the procedure to update telsavia.
		/// </summary>
		public virtual void Update(params UpdateOptions[] options) {
            Update(JobSchedule.Immediate, options);
        }

        public virtual void Update(JobSchedule schedule, params UpdateOptions[] options)
        {
		    ISet<UpdateOptions> optionsSet = new HashedSet<UpdateOptions>(options);

		    // LanUpdate forces the LAN path; otherwise the LAN path is taken only when
		    // InternetUpdate is absent and Parent.UseLanSource is true. Example: {InternetUpdate}
		    // gives false, {LanUpdate, InternetUpdate} gives true, and {DefaultSource} follows
		    // Parent.UseLanSource.
		    bool useLanSourceOption =
                optionsSet.Contains(UpdateOptions.LanUpdate) 
                || (!optionsSet.Contains(UpdateOptions.InternetUpdate) && Parent.UseLanSource);

		    bool forceLatestVersionUpdateScriptOption =
                optionsSet.Contains(UpdateOptions.ForceLatestVersion);

            UpdateProgress.ChangeStatus(ProgressStatusType.Scheduled);

		    CancelUpdateRequest();

			// FileRepository needs the LAN path and a current client: latest major version,
			// version text starting with "9", or ForceLatestVersion. Every other case goes to
			// KServer.
			if (useLanSourceOption
                && (Parent.IsLatestMajorClientVersion() || Parent.AVClientVersion.StartsWith("9") || forceLatestVersionUpdateScriptOption) )
			{
                UpdateSource = UpdateSourceType.FileRepository;
			    LastUpdateAttemptSource = UpdateSource;
			}
			else
			{
                UpdateSource = UpdateSourceType.KServer;
			    LastUpdateAttemptSource = UpdateSource;
			}

            // The script follows the version test alone, not the source. A "9.x" client sent to
            // KServer still gets 1209, and an older client on the LAN path gets 1211 from KServer.
            Script updateScript = GetUpdateScript(forceLatestVersionUpdateScriptOption);
			Job newUpdateJob = new Job(Parent.Agent, updateScript, schedule.NextStaggeredSchedule());

		    // Runs after the new job is built but before it is stored. Removing the old 1209/1211
		    // entries and any proxied job therefore cannot remove the new one.
		    CancelUpdate();

			Parent.AVJobs[newUpdateJob.Script.Id] = newUpdateJob;
		}

        /// <summary>
        /// Only telsavia.lanupdate can be a proxied update job
        /// </summary>
        /// <returns>The job supplied</returns>
        public virtual Job SetProxiedUpdateJob(Job j)
        {
            // The existing proxied entry is removed first, so null just clears it and a non-null
            // job replaces the old one under the same key.
            Parent.RemoveProxiedJob("telsavia.lanupdate");

            if( j != null)
            {
                Parent.ProxiedJobs["telsavia.lanupdate"] = j;
            }

            return j;
        }

        private Script GetUpdateScript(bool forceLatestVersionUpdateScript)
        {
            if (Parent.IsLatestMajorClientVersion() || Parent.AVClientVersion.StartsWith("9") || forceLatestVersionUpdateScript)
            {
                return Parent.ScriptRepository.Load(1209);
            }
            else
            {
                return Parent.ScriptRepository.Load(1211);
            }
        }

		protected void CancelLanUpdate() {
			// cancel the proxied job
		    Job proxied = Parent.ProxiedUpdateJob;
            if( proxied != null )
            { 
                if (Parent.LanSourceAgent != null)
				    Parent.LanSourceAgent.CancelJob(proxied);

                // remove the reference to the job
                SetProxiedUpdateJob(null);
			}

		    if( Parent.AVJobs.ContainsKey(1211))
			    Parent.AVJobs.Remove(1211);
		}

        public virtual void CancelUpdate()
        {
            CancelLanUpdate();

            if( Parent.AVJobs.ContainsKey(1209))
                Parent.AVJobs.Remove(1209);

            if( Parent.AVJobs.ContainsKey(1211))
                Parent.AVJobs.Remove(1211);
        }

        public virtual void MarkUpdateSucceeded(DateTime timestamp)
        {
            UpdateProgress.ChangeStatus(ProgressStatusType.Completed, timestamp);
            LastUpdateTime = timestamp;
        }

		public virtual DateTime? LastUpdateTime {
			get { return _LastUpdateTime; }
			set { _LastUpdateTime = value; }
		}

        public enum UpdateOptions
        {
            DefaultSource,
            LanUpdate,
            InternetUpdate,
            ForceLatestVersion,
            /// <summary>
            /// DefaultSource through ForceLatestVersion take 0 to 3 implicitly, and Default and
            /// UpdateFromInternet are pinned at 4 and 5. Update tests only LanUpdate,
            /// InternetUpdate and ForceLatestVersion; the rest behave like DefaultSource.
            /// </summary>
            Default = 4,
            UpdateFromInternet = 5,
        }

        public enum FailureReasonType
        {
            Unknown,
            BadCredentials,
            Timeout,
            InternetError,
            FileSourceAgentMissing,
            OtherFailure = 5,
        }

        public virtual void MarkUpdateFailed(DateTime timestamp, FailureReasonType failureReason, string error)
        {
            UpdateProgress.ChangeStatus(ProgressStatusType.Failed, timestamp);

            // The retry needs fallback enabled, a last attempt from the file repository, and a
            // client that passes the version test. Update then sets the status back to Scheduled,
            // replacing the Failed status just set.
            if (Parent.UseInternetSourceFallback
                && LastUpdateAttemptSource == UpdateSourceType.FileRepository)
            {
                if (Parent.IsLatestMajorClientVersion() || Parent.AVClientVersion.StartsWith("9"))
                {
                    error += "--Retrying with Internet update...";
                    Update(UpdateOptions.InternetUpdate);
                }
            }

            // Created after any retry note is appended, so the event text records that an Internet
            // retry was started.
            Parent.CreateEvent(timestamp, AVClientEventCode.UpdateScriptFailed, error);
        }

        public virtual void MarkUpdateFailed(DateTime timestamp, string error)
        {
            MarkUpdateFailed(timestamp, FailureReasonType.Unknown, error);
        }
	}
}
