using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Service.Impl;
using System.Text.RegularExpressions;
using Rhino.Commons;
using NHibernate;
using Pridavex.NHib.Repository;

namespace Pridavex.Service.Scripting
{
	/// <summary>
	/// ScriptManager is the centralized management portal for scripts.  
	/// Upon instantiation, call SelfRegisterFactories to note which IDynamicScriptFactory
	/// implementations correspond to which data entity objects that the developer has taken
	/// into their project.
	/// 
	/// Pass in all script assemblies into Initiate, which calls GenerateScripts to create an
	/// imperative schema for your scripts.
	/// 
	/// Call SelfRegisterHandlers to note which IScriptCallbackHandler implementations correspond
	/// to which entity objects that the developer has taken into their project.
	/// 
	/// Call ProcessScriptCallback in response to script activity. This will result in the dynamically
	/// or statically matching IScriptCallbackHandler object being used on the result.
	/// </summary>
	public class ScriptManager
	{
		private ScriptManager() { }

		private static ScriptManager _Instance = null;
		public static ScriptManager Instance
		{
			get
			{
				if (_Instance == null)
					_Instance = new ScriptManager();

				return _Instance;
			}
		}
		private IList<Assembly> assemblies = new List<Assembly>();
		private IDictionary<Regex, Type> dynamicHandlers = new Dictionary<Regex, Type>();
		private IDictionary<int, Type> staticHandlers = new Dictionary<int, Type>();
		public IDictionary<int, Script> staticScripts = new Dictionary<int, Script>();

		protected ISession Session { get { return UnitOfWork.CurrentSession; } }
		/// <summary>
		/// Replaces any earlier assembly list. Scripts are generated and saved before any handler
		/// or factory is registered from the same assemblies.
		/// </summary>
		public void Initiate(IList<Assembly> assemblies)
		{
			this.assemblies = assemblies;

			GenerateScripts();
			SelfRegisterHandlers();
			SelfRegisterFactories();
		}


		public void GenerateScripts()
		{
			BuildRoot root = new BuildRoot();

			foreach (Assembly asm in assemblies)
			{
				foreach (Type type in asm.GetTypes())
				{
					// A type qualifies only if its name contains "Script" and it implements
					// IStaticScript. Activator.CreateInstance needs a public parameterless
					// constructor.
					if (type.Name.Contains("Script") && type.GetInterface("IStaticScript") != null)
					{
						var obj = Activator.CreateInstance(type) as IStaticScript;
						obj.Generate(root);
					}
				}
			}
			Script[] scripts = root.ListScripts();
			foreach (Script script in scripts)
			{
				// Dictionary.Add throws on a duplicate key, so two scripts with the same Id, or a
				// second call, fail here.
				staticScripts.Add(script.Id, script);
			}
			string sqlStr = "";
			// Range bounds are inclusive: Min 100 and Max 199 clear ids 100 through 199 in all
			// four tables.
			foreach (Range rng in root.CollapsedRanges)
			{
				sqlStr += string.Format("delete from scriptthenelse where scriptid >= {0} and scriptid <= {1}; delete from scriptif where scriptid >= {0} and scriptid <= {1}; delete from scriptidtab where scriptid >= {0} and scriptid <= {1}; delete from scriptdoneaction where scriptid >= {0} and scriptid <= {1}; ", rng.Min, rng.Max);
			}
			// Each generated Id is also cleared individually, including Ids that fall outside the
			// collapsed ranges.
			foreach (Script script in scripts)
			{
				sqlStr += string.Format("delete from scriptthenelse where scriptid={0}; delete from scriptif where scriptid={0}; delete from scriptidtab where scriptid={0};delete from scriptdoneaction where scriptid={0};", script.Id);
			}
			// All deletes run as one batch before any Save, so old rows for these ids are gone
			// before the new scripts are stored.
			Repository.ExecuteNHibernate(sqlStr);

			foreach (Script script in scripts)
			{
				Session.Save(script);
				log.Info("Created script " + script.ToString());
			}
		}
		
		public IDictionary<int, Script> StaticScripts
		{
			get { return staticScripts; }
		}


		public IDictionary<Regex, Type> DynamicHandlers { get { return dynamicHandlers; } }
		public IDictionary<int, Type> StaticHandlers { get { return staticHandlers; } }


		public void SelfRegisterFactories()
		{
			foreach (Assembly asm in assemblies)
			{
				foreach (Type type in asm.GetTypes())
				{
					if (type.GetInterface("IDynamicScriptFactory") != null)
					{
						// The factory is registered only under an interface named "I" plus its
						// class name. The delegate reads VSAContext.User each time it runs.
						Type interfaceType = type.GetInterface("I" + type.Name);
						if (interfaceType != null)
							OldIoC.Register(
								interfaceType,
								type,
								delegate(Type requestedType, Type concreteType)
								{
									var service = (INHibernateService)Activator.CreateInstance(concreteType);
									service.AuditLogger = new AuditLogger(service.Persister, Pridavex.Model.Session.VSAContext.User.Name);
									return service;
								}
							);
					}
				}
			}
		}

		public void SelfRegisterHandlers()
		{
			foreach (Assembly asm in assemblies)
			{
				foreach (Type type in asm.GetTypes())
				{
					if (type.GetInterface("IDynamicScriptCallbackHandler") != null)
					{
						var obj = Activator.CreateInstance(type) as IDynamicScriptCallbackHandler;
						// Dictionary.Add throws if this Regex instance is already a key.
						dynamicHandlers.Add(obj.MatchingPattern, type);
						OldIoC.Register(type, type);
					}
					if (type.GetInterface("IStaticScriptCallbackHandler") != null)
					{

						// An exception here skips the rest of this handler. Ids added before the
						// failure are removed from staticHandlers and the error is logged.
						var addedIds = new List<int>();
						try
						{
							var obj = Activator.CreateInstance(type) as IStaticScriptCallbackHandler;
							foreach (int id in obj.MatchingScriptIDs)
							{
								staticHandlers.Add(id, type);
								addedIds.Add(id);
							}
							OldIoC.Register(type, type);
						}
						catch (Exception ex)
						{
							foreach (int id in addedIds)
								staticHandlers.Remove(id);
							log.Error("Could not register static script callback handler " + type.FullName, ex);
						}
					}
				}
			}
		}

		public void ProcessScriptCallback(string agentKey, int scriptId, string summary)
		{
			var agent  = Session.Get(typeof(Agent), agentKey) as Agent;
			var script = Session.Get(typeof(Script), scriptId) as Script;
			// Error is true unless the summary contains SUCCESS in any case. "Success: 3 files"
			// gives false and "Timed out" gives true. A null summary throws.
			ScriptCallbackArgs args = new ScriptCallbackArgs(script, agent, !summary.ToUpper().Contains("SUCCESS"), summary);
			ProcessScriptCallback(args);
		}

		/// <summary>
		/// Initiates notification to the correct IScriptCallbackHandler implementation, if such
		/// an implementation exists.
		/// </summary>
		/// <param name="args"></param>
		public void ProcessScriptCallback(ScriptCallbackArgs args)
		{
			//Run via static registration...
			if (staticHandlers.ContainsKey(args.Script.Id))
			{
				// A handler registered by script Id takes precedence. Name patterns are tried only
				// when no Id matches.
				IStaticScriptCallbackHandler handler = OldIoC.Resolve(staticHandlers[args.Script.Id]) as IStaticScriptCallbackHandler;
				if (args.Error)
					handler.OnError(args);
				else
					handler.OnSuccess(args);
			}
			else
			{
				//Run via dynamic registration...
				foreach (Regex rx in dynamicHandlers.Keys)
				{
					// Only the first matching pattern in the dictionary's enumeration order is
					// used. If no pattern matches, nothing is called.
					if (rx.IsMatch(args.Script.Name))
					{
						IDynamicScriptCallbackHandler handler = OldIoC.Resolve(dynamicHandlers[rx]) as IDynamicScriptCallbackHandler;
						if (args.Error)
							handler.OnError(args);
						else
							handler.OnSuccess(args);
						break;
					}
				}
			}
		}

		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScriptManager));
	}
}
