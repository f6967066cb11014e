/*
 * Runs RabbitMQ administration commands by calling rabbitmqctl.bat through the injected command
 * executor and parsing its text output. The bin directory is either passed to the constructor or
 * found on first use by asking WMI for a running cmd.exe whose command line mentions
 * rabbitmq-server.bat. Both the bin directory and the rabbitmqctl path are kept in fields once
 * known. ListConnections also pushes its result to the status cache and into the set that
 * LastConnectionCheck exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;

using Pridavex.VSA2.Model.Services;
using Rhino.ServiceBus.DataStructures;

using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.SimpleServiceBus.Management
{
                /*
	Controls RabbitMQ adminstration.
	*/
	public class RabbitMQManager : IBusManager
	{
		readonly IAgentStatusCache cache;
		/// <summary>
		/// Returned as is by LastConnectionCheck, so callers see the same set that each
		/// ListConnections call clears and refills.
		/// </summary>
		readonly Set<string> currentConnections = new Set<string>();
		
		readonly ICommandLineExecutor executor;
		string rabbitMQBinPath;
		string rabbitmqctl;
		
		public RabbitMQManager(ICommandLineExecutor executor, IAgentStatusCache cache)
		{
			this.executor = executor;
			this.cache = cache;
		}
		
		public RabbitMQManager(ICommandLineExecutor executor, IAgentStatusCache cache, string rabbitMqSbinPath) : this(executor, cache)
		{
                        rabbitMQBinPath = rabbitMqSbinPath;
                }
		
                public string RabbitMQBinPath
                {
                        get
                        {
                                if(string.IsNullOrEmpty(rabbitMQBinPath))
                                {
                                        string wmiQuery = string.Format("select CommandLine from Win32_Process where Caption like 'cmd.exe' and CommandLine like '%rabbitmq-server.bat%'");
                                        
                                        string s = "";
                                        using(ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmiQuery))
                                        using(ManagementObjectCollection results = searcher.Get())
                                        {
                                                // If several processes match, the command line of
                                                // the last one wins.
                                                foreach(ManagementBaseObject result in results)
                                                {
                                                        s = result["CommandLine"] as string;
                                                }
                                        }
                                        
                                        // A failed lookup is not stored, so every later access
                                        // queries WMI again and throws again until the server
                                        // process is running.
                                        if(string.IsNullOrEmpty(s))
                                        {
                                                throw new ApplicationException("Cannot find rabbitmq-server.bat running so cannot located rabbitmqctl.bat.");
                                        }
      
                                        // Keeps the characters after the first nine and drops the
                                        // last three; the parent directory of that path becomes
                                        // the bin path. A command line shorter than twelve
                                        // characters makes Substring throw.
                                        string executablePath = s.Substring(9, (s.Length - 12));
                                        rabbitMQBinPath = Directory.GetParent(executablePath).FullName;
                                }
                                return rabbitMQBinPath;
                        }
                }
		
                public string RabbitMQCtlPath
                {
                        get
                        {
                                if(string.IsNullOrEmpty(rabbitmqctl))
                                {
                                        // Depends on RabbitMQBinPath, so it throws the same
                                        // exception when the server process cannot be found.
                                        rabbitmqctl = Path.Combine(RabbitMQBinPath, "rabbitmqctl.bat");
                                }
                                return rabbitmqctl;
                        }
                }
		
		#region IBusManager implementation
		public Set<string> LastConnectionCheck 
		{
		        get
        		{
				return currentConnections;
        		}
		}
		
		// create user, and give access to all this vhost
		public void AddUser(string user, string password)
		{
			// create
			AdminCommand("add_user {0} {1}", QuoteArgument(user), QuoteArgument(password));
			// The user is mapped to the root vhost "/", which is passed unquoted.
			AdminCommand("map_user_vhost {0} {1}", QuoteArgument(user), @"/");
		}
		
		public ICollection<string> ListConnections()
		{
			var result = AdminCommand("list_connections");
			var lines = result.Output.Split('\n');
			
			// Keeps non-blank lines other than the "Listing " header and the "..." trailer, and
			// takes each line's text before the first space or tab; for example, "conn1\trunning"
			// gives "conn1".
			var lst = lines.Where(line => !string.IsNullOrEmpty(line.Trim()) && !line.StartsWith("Listing ") && !line.StartsWith("..."))
			                        .Select(line=>line.Split(new[] { ' ', '\t' }, 2)[0])
			                        .ToList();
			// The cache receives the new list before the shared set changes, and the set is
			// cleared and refilled in place rather than replaced.
			cache.WriteAllConnectivity(lst);
			currentConnections.Clear();
			currentConnections.UnionWith(lst);
			
			return lst;
		}
		
		public ICollection<string> ListQueues ()
		{
			var result = AdminCommand("list_queues", "name");
			var lines = result.Output.Split('\n');
			
			// Same filtering as ListConnections, but the result goes only to the caller and is not
			// cached.
			var lst = lines.Where(line => !string.IsNullOrEmpty(line.Trim()) && !line.StartsWith("Listing ") && !line.StartsWith("..."))
			                        .Select(line=>line.Split(new[] { ' ', '\t' }, 2)[0])
			                        .ToList();
			
			return lst;
		}
		#endregion

                // abstract as needed
		public ExecutionResult AdminCommand(string cmd)
		{
			// This overload passes cmd verbatim, so braces in it are not treated as format
			// placeholders.
			return executor.Execute(RabbitMQCtlPath, cmd);
		}
		
		public ExecutionResult AdminCommand(string cmd, params string[] args)
		{
			// Arguments are substituted into cmd with string.Format, so a literal brace in cmd
			// must be doubled.
			return AdminCommand(string.Format(cmd, args));
		}
		
		// keeps a value together as one command line argument
		static string QuoteArgument(string value)
		{
			// Strips every double quote from the value and wraps the result in quotes; for
			// example, a"b becomes "ab" and null becomes an empty quoted string.
			return "\"" + (value ?? string.Empty).Replace("\"", string.Empty) + "\"";
		}
	}
}
