namespace Pridavex.Model.Query {
	using System;
    using System.CodeDom.Compiler;
    using NHibernate;
    using Iesi.Collections;

	/// <summary>
	/// Provides strongly-typed query operations against the model entities.
	/// </summary>
    public partial class Where {
		#region Query_AVExchangeLogMessage

		/// <summary>
		/// Provides query operations for the <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_AVExchangeLogMessage<T1>
			: QueryBuilder<T1>
		{
			/// <summary>
			/// A root builder starts with no parent, the alias name "this" and a null association
			/// path. Every property path built below starts from that null.
			/// </summary>
			public Query_AVExchangeLogMessage()
			    : this(null, "this", null) {
			}
			
			/// <summary>
			/// Child builders are created through this overload. The parent may be null, as in the
			/// scalar getters below.
			/// </summary>
			public Query_AVExchangeLogMessage(
				QueryBuilder<T1> parent,
				string name,
				string associationPath) :
				base(parent, name, associationPath) {
			}

			/// <summary>
			/// This overload also accepts the backtrack flag. The Agent association getter uses it
			/// with true.
			/// </summary>
			public Query_AVExchangeLogMessage(
				QueryBuilder<T1> parent,
				string name,
				string associationPath,
				bool backTrackAssociationOnEquality) :
				base(parent, name, associationPath, backTrackAssociationOnEquality) {
			}

			#region Properties
			/// <summary>
			/// Represents the name of the 'Day' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Day {
				get {
					// Each access returns a new builder, so conditions made from different
					// accesses share no state. The builder sits directly on this builder's path
					// with a null parent, meaning no join is added for a plain column.
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "Day", _path);
					// The join-skip setting is copied so the child behaves like the builder it
					// came from. Removing this line would reset the child to the base default.
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'EventTime' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> EventTime {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "EventTime", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'MailboxCount' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> MailboxCount {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "MailboxCount", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'RunningTotal' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> RunningTotal {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "RunningTotal", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}
			
			/// <summary>
			/// Represents the name of the 'Status' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Status {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "Status", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'Id' property of <see cref="Pridavex.Model.Antivirus.AVExchangeLogMessage"/>.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id {
				get {
					string _path = this.associationPath;
					// The identifier uses IdQueryBuilder, not PropertyQueryBuilder, so the base
					// can handle identifier comparisons separately from plain columns.
					IdQueryBuilder<T1> _query_1 = new IdQueryBuilder<T1>(null, "Id", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Gets the associated <see cref="Pridavex.Model.Query.Where.Query_Agent{T1}"/> object.
			/// </summary>
			public virtual Where.Query_Agent<T1> Agent {
				get {
					string _path = this.associationPath;
					// Appending ".Agent" makes the path one association deeper. From a root
					// builder, whose path is null, C# string concatenation yields ".Agent". From a
					// path "p" it yields "p.Agent".
					_path += ".Agent";
					// Passing true for backTrackAssociationOnEquality lets the base builder treat
					// an equality test on the Agent association specially. The builder is also
					// given the name "Agent" so it knows which property it stands for.
					Where.Query_Agent<T1> _query_1 = new Pridavex.Model.Query.Where.Query_Agent<T1>(null, "Agent", _path, true);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}


			#endregion

		}

		/// <summary>
		/// Represents the root of <see cref="Query_AVExchangeLogMessage{T1}"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_AVExchangeLogMessage
			: Where.Query_AVExchangeLogMessage<Pridavex.Model.Antivirus.AVExchangeLogMessage>
		{
			/// <summary>
			/// The root fixes T1 to the entity type, so the criteria built from it are typed for
			/// AVExchangeLogMessage.
			/// </summary>
			public Root_Query_AVExchangeLogMessage()
				: base() {
			}

		}

		#endregion

		#region Query_BatchUpdate

		/// <summary>
		/// Provides query operations for the <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_BatchUpdate<T1>
			: QueryBuilder<T1>
		{
			/// <summary>
			/// A root builder starts with no parent, the alias name "this" and a null association
			/// path.
			/// </summary>
			public Query_BatchUpdate()
			    : this(null, "this", null) {
			}
			
			public Query_BatchUpdate(
				QueryBuilder<T1> parent,
				string name,
				string associationPath) :
				base(parent, name, associationPath) {
			}

			/// <summary>
			/// This overload also accepts the backtrack flag, and is kept to match the other
			/// builders.
			/// </summary>
			public Query_BatchUpdate(
				QueryBuilder<T1> parent,
				string name,
				string associationPath,
				bool backTrackAssociationOnEquality) :
				base(parent, name, associationPath, backTrackAssociationOnEquality) {
			}

			#region Properties
			/// <summary>
			/// Represents the name of the 'ProcessId' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ProcessId {
				get {
					// Each access returns a new builder on this builder's path with a null parent,
					// so no join is added for a column.
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "ProcessId", _path);
					// The join-skip setting is copied so the child behaves like the builder it
					// came from.
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'AsyncTimeout' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> AsyncTimeout {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "AsyncTimeout", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'KillTimeout' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> KillTimeout {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "KillTimeout", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'EndpointsAffected' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> EndpointsAffected {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "EndpointsAffected", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'EndTime' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> EndTime {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "EndTime", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'ProgressStatus' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> ProgressStatus {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "ProgressStatus", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'StartTime' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> StartTime {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "StartTime", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'OldManifestHash' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> OldManifestHash {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "OldManifestHash", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'OldProgramVersion' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> OldProgramVersion {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "OldProgramVersion", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'OldSignatureVersion' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> OldSignatureVersion {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "OldSignatureVersion", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'NewManifestHash' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> NewManifestHash {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "NewManifestHash", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'NewProgramVersion' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> NewProgramVersion {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "NewProgramVersion", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'NewSignatureVersion' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> NewSignatureVersion {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "NewSignatureVersion", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'Message' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> Message {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "Message", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'UpdateFolder' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> UpdateFolder {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "UpdateFolder", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'RetriedEndpoints' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> RetriedEndpoints {
				get {
					string _path = this.associationPath;
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "RetriedEndpoints", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'Id' property of <see cref="Pridavex.Model.Antivirus.BatchUpdate"/>.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id {
				get {
					string _path = this.associationPath;
					// The identifier uses IdQueryBuilder so identifier comparisons stay separate
					// from plain columns.
					IdQueryBuilder<T1> _query_1 = new IdQueryBuilder<T1>(null, "Id", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}


			#endregion

		}

		/// <summary>
		/// Represents the root of <see cref="Query_BatchUpdate{T1}"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_BatchUpdate
			: Where.Query_BatchUpdate<Pridavex.Model.Antivirus.BatchUpdate>
		{
			/// <summary>
			/// The root fixes T1 to the BatchUpdate entity type.
			/// </summary>
			public Root_Query_BatchUpdate()
				: base() {
			}

		}

		#endregion

		#region Query_DashletConfig

		/// <summary>
		/// Provides query operations for the <see cref="Pridavex.Model.Monitor.DashletConfig"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Query_DashletConfig<T1>
			: QueryBuilder<T1>
		{
			/// <summary>
			/// A root builder starts with no parent, the alias "this" and a null association path.
			/// </summary>
			public Query_DashletConfig()
			    : this(null, "this", null) {
			}
			
			public Query_DashletConfig(
				QueryBuilder<T1> parent,
				string name,
				string associationPath) :
				base(parent, name, associationPath) {
			}

			public Query_DashletConfig(
				QueryBuilder<T1> parent,
				string name,
				string associationPath,
				bool backTrackAssociationOnEquality) :
				base(parent, name, associationPath, backTrackAssociationOnEquality) {
			}

			#region Properties
			/// <summary>
			/// Represents the name of the 'MachineFilter' property of <see cref="Pridavex.Model.Monitor.DashletConfig"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> MachineFilter {
				get {
					string _path = this.associationPath;
					// MachineFilter is read as a plain column on this builder's path, with no
					// join.
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "MachineFilter", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'Id' property of <see cref="Pridavex.Model.Monitor.DashletConfig"/>.
			/// </summary>
			public virtual IdQueryBuilder<T1> Id {
				get {
					string _path = this.associationPath;
					// The identifier uses IdQueryBuilder, like the other entities' Id.
					IdQueryBuilder<T1> _query_1 = new IdQueryBuilder<T1>(null, "Id", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}


			#endregion

		}

		/// <summary>
		/// Represents the root of <see cref="Query_DashletConfig{T1}"/>.
		/// </summary>
		[CLSCompliant(false)]
		public class Root_Query_DashletConfig
			: Where.Query_DashletConfig<Pridavex.Model.Monitor.DashletConfig>
		{
			/// <summary>
			/// The root fixes T1 to the DashletConfig entity type.
			/// </summary>
			public Root_Query_DashletConfig()
				: base() {
			}

		}

		#endregion

		#region Query_TELSAVIAUserSettings

		/// <summary>
		/// Provides query operations for the <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
		/// </summary>
		[CLSCompliant(false)]
		public partial class Query_TELSAVIAUserSettings<T1>
			: QueryBuilder<T1>
		{
			/// <summary>
			/// A root builder starts with no parent, the alias "this" and a null association path.
			/// This class is partial, so more members may be declared elsewhere.
			/// </summary>
			public Query_TELSAVIAUserSettings()
			    : this(null, "this", null) {
			}
			
			public Query_TELSAVIAUserSettings(
				QueryBuilder<T1> parent,
				string name,
				string associationPath) :
				base(parent, name, associationPath) {
			}

			public Query_TELSAVIAUserSettings(
				QueryBuilder<T1> parent,
				string name,
				string associationPath,
				bool backTrackAssociationOnEquality) :
				base(parent, name, associationPath, backTrackAssociationOnEquality) {
			}

			#region Properties
			/// <summary>
			/// Represents the name of the 'DefaultProfile' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
			/// </summary>
			public virtual PropertyQueryBuilder<T1> DefaultProfile {
				get {
					string _path = this.associationPath;
					// DefaultProfile is a plain column on the settings entity's own path.
					PropertyQueryBuilder<T1> _query_1 = new PropertyQueryBuilder<T1>(null, "DefaultProfile", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Represents the name of the 'UserId' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
			/// </summary>
			public virtual IdQueryBuilder<T1> UserId {
				get {
					string _path = this.associationPath;
					// UserId is built with IdQueryBuilder, so it is treated as this entity's
					// identifier. There is no separate Id property here.
					IdQueryBuilder<T1> _query_1 = new IdQueryBuilder<T1>(null, "UserId", _path);
					_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
					return _query_1;
				}
			}

			/// <summary>
			/// Gets the associated <see cref="Query_EventFilter{T2}"/> object.
			/// </summary>
			public virtual Query_TELSAVIAUserSettings<T1>.Query_EventFilter<T1> EventFilter {
				get {
					// The component builder reuses this builder's association path unchanged and
					// gets this builder as its parent. EventFilter is addressed by a dotted
					// property name on the same entity, not by a join. Unlike the scalar getters,
					// this does not copy ShouldSkipJoinOnIdEquality.
					return new Pridavex.Model.Query.Where.Query_TELSAVIAUserSettings<T1>.Query_EventFilter<T1>(this, "EventFilter", this.associationPath);
				}
			}

			/// <summary>
			/// Gets the associated <see cref="Query_ThreatFilter{T3}"/> object.
			/// </summary>
			public virtual Query_TELSAVIAUserSettings<T1>.Query_ThreatFilter<T1> ThreatFilter {
				get {
					// Same pattern as EventFilter: the path is unchanged, so ThreatFilter fields
					// are read from the owning entity's own path.
					return new Pridavex.Model.Query.Where.Query_TELSAVIAUserSettings<T1>.Query_ThreatFilter<T1>(this, "ThreatFilter", this.associationPath);
				}
			}

			/// <summary>
			/// Gets the associated <see cref="Query_InstallOptions{T4}"/> object.
			/// </summary>
			public virtual Query_TELSAVIAUserSettings<T1>.Query_InstallOptions<T1> InstallOptions {
				get {
					// Same pattern as EventFilter: InstallOptions fields are addressed as
					// "InstallOptions.X" under the owner's path, with no extra association.
					return new Pridavex.Model.Query.Where.Query_TELSAVIAUserSettings<T1>.Query_InstallOptions<T1>(this, "InstallOptions", this.associationPath);
				}
			}

			#endregion

			/// <summary>
			/// Represents the <see cref="EventFilter"/> property of the <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
			/// </summary>
			[CLSCompliant(false)]
			public class Query_EventFilter<T2>
				: QueryBuilder<T2>
			{
				/// <summary>
				/// When used on its own, the component builder has a null path, like a root.
				/// Through EventFilter it takes the owner's path and parent instead.
				/// </summary>
				public Query_EventFilter()
				    : this(null, "this", null) {
				}
				
				public Query_EventFilter(
					QueryBuilder<T2> parent,
					string name,
					string associationPath) :
					base(parent, name, associationPath) {
				}

				public Query_EventFilter(
					QueryBuilder<T2> parent,
					string name,
					string associationPath,
					bool backTrackAssociationOnEquality) :
					base(parent, name, associationPath, backTrackAssociationOnEquality) {
				}

				#region Properties
				/// <summary>
				/// Represents the name of the 'EnableConfigure' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableConfigure {
					get {
						string _path = this.associationPath;
						// The name carries the component prefix because the path is the owning
						// entity's path. For example, under a root path of null this addresses
						// "EventFilter.EnableConfigure" directly on the settings entity. Dropping
						// the prefix would point at a top-level property of that name.
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableConfigure", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableInstall' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableInstall {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableInstall", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableUpdate' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableUpdate {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableUpdate", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableEngine' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableEngine {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableEngine", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableMonitor' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableMonitor {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableMonitor", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableScan' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableScan {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableScan", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableThreat' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> EnableThreat {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.EnableThreat", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'AgentName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> AgentName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.AgentName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'AgentKey' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> AgentKey {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.AgentKey", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'MinDate' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> MinDate {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.MinDate", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'MaxDate' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> MaxDate {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.MaxDate", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'Message' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T2> Message {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T2> _query_1 = new PropertyQueryBuilder<T2>(null, "EventFilter.Message", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}


				#endregion

			}

			/// <summary>
			/// Represents the <see cref="ThreatFilter"/> property of the <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
			/// </summary>
			[CLSCompliant(false)]
			public class Query_ThreatFilter<T3>
				: QueryBuilder<T3>
			{
				/// <summary>
				/// When used on its own, the builder has a null path. Through ThreatFilter it
				/// shares the owner's path.
				/// </summary>
				public Query_ThreatFilter()
				    : this(null, "this", null) {
				}
				
				public Query_ThreatFilter(
					QueryBuilder<T3> parent,
					string name,
					string associationPath) :
					base(parent, name, associationPath) {
				}

				public Query_ThreatFilter(
					QueryBuilder<T3> parent,
					string name,
					string associationPath,
					bool backTrackAssociationOnEquality) :
					base(parent, name, associationPath, backTrackAssociationOnEquality) {
				}

				#region Properties
				/// <summary>
				/// Represents the name of the 'AgentName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> AgentName {
					get {
						string _path = this.associationPath;
						// The "ThreatFilter." prefix keeps this apart from EventFilter.AgentName,
						// which has the same leaf name on the same entity.
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.AgentName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'ThreatName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> ThreatName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.ThreatName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'ThreatPath' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> ThreatPath {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.ThreatPath", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'MinDate' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> MinDate {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.MinDate", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'MaxDate' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> MaxDate {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.MaxDate", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableNoneAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableNoneAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableNoneAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableCleanAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableCleanAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableCleanAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableRestoreAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableRestoreAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableRestoreAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableDeleteAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableDeleteAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableDeleteAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnablePurgeAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnablePurgeAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnablePurgeAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnablePendingAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnablePendingAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnablePendingAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableFailedAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableFailedAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableFailedAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableCompletedAction' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableCompletedAction {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableCompletedAction", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableUnknownSource' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableUnknownSource {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableUnknownSource", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableEmailServerSource' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableEmailServerSource {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableEmailServerSource", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableAntispySource' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableAntispySource {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableAntispySource", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EnableAntivirusSource' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T3> EnableAntivirusSource {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T3> _query_1 = new PropertyQueryBuilder<T3>(null, "ThreatFilter.EnableAntivirusSource", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}


				#endregion

			}

			/// <summary>
			/// Represents the <see cref="InstallOptions"/> property of the <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
			/// </summary>
			[CLSCompliant(false)]
			public partial class Query_InstallOptions<T4>
				: QueryBuilder<T4>
			{
				/// <summary>
				/// When used on its own, the builder has a null path. Through InstallOptions it
				/// shares the owner's path. This class is partial, so more members may be declared
				/// elsewhere.
				/// </summary>
				public Query_InstallOptions()
				    : this(null, "this", null) {
				}
				
				public Query_InstallOptions(
					QueryBuilder<T4> parent,
					string name,
					string associationPath) :
					base(parent, name, associationPath) {
				}

				public Query_InstallOptions(
					QueryBuilder<T4> parent,
					string name,
					string associationPath,
					bool backTrackAssociationOnEquality) :
					base(parent, name, associationPath, backTrackAssociationOnEquality) {
				}

				#region Properties
				/// <summary>
				/// Represents the name of the 'GeneratedInstallString' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> GeneratedInstallString {
					get {
						string _path = this.associationPath;
						// The "InstallOptions." prefix is required because this builder shares the
						// owning entity's association path.
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.GeneratedInstallString", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'GeneratedInstallString_Exchange' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> GeneratedInstallString_Exchange {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.GeneratedInstallString_Exchange", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'UseUserName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> UseUserName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.UseUserName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'UserName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> UserName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.UserName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'UseCompanyName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> UseCompanyName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.UseCompanyName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'CompanyName' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> CompanyName {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.CompanyName", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'UseTargetDirectory' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> UseTargetDirectory {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.UseTargetDirectory", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'TargetDirectory' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> TargetDirectory {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.TargetDirectory", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'KillRunningApps' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> KillRunningApps {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.KillRunningApps", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'KillWindowsDefender' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> KillWindowsDefender {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.KillWindowsDefender", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'Reboot' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> Reboot {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.Reboot", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'Toolbar' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> Toolbar {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.Toolbar", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'OfficeComponent' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> OfficeComponent {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.OfficeComponent", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'EmailScanner' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> EmailScanner {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.EmailScanner", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}
				
				/// <summary>
				/// Represents the name of the 'Firewall' property of <see cref="Pridavex.Model.TELSAVIAUserSettings"/>.
				/// </summary>
				public virtual PropertyQueryBuilder<T4> Firewall {
					get {
						string _path = this.associationPath;
						PropertyQueryBuilder<T4> _query_1 = new PropertyQueryBuilder<T4>(null, "InstallOptions.Firewall", _path);
						_query_1.ShouldSkipJoinOnIdEquality = this.ShouldSkipJoinOnIdEquality;
						return _query_1;
					}
				}


				#endregion

			}

		}

		#endregion

	}

}
