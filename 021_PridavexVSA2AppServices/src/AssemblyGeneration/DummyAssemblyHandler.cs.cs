/*
 * Builds empty in-memory assemblies, each holding one public type, and answers the domain's
 * assembly-resolve event with them, so loads by those names succeed instead of failing. Register
 * must run first: it generates both assemblies into the name-keyed dictionary and then hooks the
 * resolver, which looks requests up by simple name.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using System.Reflection.Emit;

namespace Pridavex.VSA2.AppServices.AssemblyGeneration
{
	public class DummyAssemblyHandler
	{
		Dictionary<string, Assembly> supported;

		public DummyAssemblyHandler()
		{
			supported = new Dictionary<string, Assembly>();
		}

		public Assembly OnAssemblyResolveFailed(object sender, ResolveEventArgs args)
		{
			// A request can carry a full display name, so only the text before the first comma is
			// used as the key. For example, "Pridavex.KAM.Model, Version=..." becomes
			// "Pridavex.KAM.Model", and a name with no comma is used whole.
			var commaIndex = args.Name.IndexOf(",");
			var assemblyName = commaIndex < 0 ? args.Name : args.Name.Substring(0, commaIndex);
			if (!supported.ContainsKey(assemblyName))
				return null;
			return supported[assemblyName];
		}

		public void Register()
		{
			GenerateAssemblyAndType("Pridavex.KAV.Model", "Pridavex.KAV.Model.Agent");
			GenerateAssemblyAndType("Pridavex.KAM.Model", "Pridavex.KAM.Model.KamAgent");
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolveFailed;
		}

		protected Assembly GenerateAssemblyAndType(string assemblyName, string typeName)
		{
			var name = new AssemblyName(assemblyName);
			var domain = AppDomain.CurrentDomain;
			// Run access keeps the assembly in memory only.
			var assemblyBuilder = domain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
			var module = assemblyBuilder.DefineDynamicModule(name.Name, true);
			var typeBuilder = module.DefineType(typeName, TypeAttributes.Public);
			var type = typeBuilder.CreateType();
			supported[assemblyName] = type.Assembly;
			return type.Assembly;
		}
	}
}
