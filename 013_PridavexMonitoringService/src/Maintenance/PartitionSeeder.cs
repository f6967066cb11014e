/*
 * Seeds a partition's reference data once. When no Classification rows are visible through the
 * current session, it saves a fixed tree of locked classifications and two NMap scan profiles with
 * the same command line: "Default" every 120 minutes and "New" every 5 minutes. The classification
 * count is the only guard, so when classifications already exist the profiles are neither checked
 * nor created. All saves go through nhContext.Current, and nothing here commits or flushes.
 */
using System.Linq;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Model.Profiles;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Linq;
using System;

namespace Pridavex.Monitoring.Service.Maintenance
{
	public class PartitionSeeder : ServiceBase, IPartitionSeeder
	{
		private readonly INHSessionContext nhContext;

		public PartitionSeeder(INHSessionContext nhContext)
		{
			this.nhContext = nhContext;
		}
		/// <summary>
		/// Every class built through here is created with Locked set to true.
		/// </summary>
		public virtual Classification NewClass(string name)
		{
			var newClass = new Classification {Name = name, Locked = true};
			return newClass;
		}

		public virtual void CreateIfNotExists()
		{
			Logger.Debug("Entering PartitionSeeder.CreateIfNotExists()");
			// Any existing Classification, even one, skips the whole seed, including the scan
			// profiles.
			if (ClassificationsAlreadyExist())
			{
				Logger.Debug("Do not need to seed parition. Performing no action.");
			}
			else
			{
				Logger.Debug("Seeding Partition...");
				var session = nhContext.Current;
				SeedClassificationHierarchy();

				var defaultProfile = new NMapScanProfile
					{
						Name = "Default",
						CommandLine = "-T4 -F -sV -O --osscan-guess",
						MinuteInterval = 120, //2 hours
						UniversalId = Guid.NewGuid(),
					};

				session.Save(defaultProfile);

				var newDeviceProfile = new NMapScanProfile
					{
						Name = "New",
						CommandLine = "-T4 -F -sV -O --osscan-guess",
						MinuteInterval = 5,
						UniversalId = Guid.NewGuid()
					};

				session.Save(newDeviceProfile);

			}
		}

		private bool ClassificationsAlreadyExist()
		{
			var classes = nhContext.Current.Linq<Classification>().Count();
			return classes > 0;
		}

		/// <summary>
		/// Returns eight top-level nodes with children attached through AddChildren; names such as
		/// Windows and Printer appear in more than one place as separate objects.
		/// </summary>
		private Classification[] CreateClassificationHierarchy()
		{
			Classification[] unknownClasses =
			{
				NewClass("Unclassified"),
				NewClass("Computer").AddChildren(NewClass("Windows"), NewClass("Linux"), NewClass("Mac"), NewClass("Unix"), NewClass("Solaris")),
				NewClass("Network").AddChildren(NewClass("Router"), NewClass("Switch"), NewClass("Firewall")),
				NewClass("Printer").AddChildren(NewClass("Printer"), NewClass("All-In-One"), NewClass("Fax"), NewClass("Scanner"), NewClass("Copier")),
				NewClass("Mobile").AddChildren(NewClass("iPhone"), NewClass("iPad"), NewClass("Blackberry"), NewClass("Android"), NewClass("Windows"), NewClass("Palm")),
				NewClass("Power"),
				NewClass("Virtual Server").AddChildren(NewClass("VMWare"), NewClass("Oracle"), NewClass("Microsoft")),
				NewClass("NAS Device")
			};
			return unknownClasses;
		}

		public void SeedClassificationHierarchy()
		{
			Save(CreateClassificationHierarchy());
		}

		/// <summary>
		/// Each array entry is saved in order through the current session; for the seeded hierarchy
		/// that is eight calls, one per top-level node.
		/// </summary>
		public void Save(params Classification[] classes)
		{
			foreach (var c in classes)
			{
				nhContext.Current.Save(c);
			}
		}
	}
}
