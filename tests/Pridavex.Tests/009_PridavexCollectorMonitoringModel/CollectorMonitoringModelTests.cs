using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FluentNHibernate.Cfg;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pridavex.Collector.Monitoring.Model;
using Newtonsoft.Json;
using Pridavex.Collector.Monitoring.Model.Messages;
using ProtoBuf;
using Xunit;

namespace Pridavex.Tests.P009
{
    public class CollectorMonitoringModelTests
    {
        public static IEnumerable<object[]> Contracts()
        {
            return typeof(DiscoveryProgress).Assembly.GetTypes()
                .Where(t => t.IsDefined(typeof(ProtoContractAttribute), false) && !t.IsAbstract)
                .Select(t => new object[] { t.FullName });
        }

        [Theory]
        [MemberData(nameof(Contracts))]
        public void EachContractRoundTripsThroughProtobuf(string typeName)
        {
            var type = typeof(DiscoveryProgress).Assembly.GetType(typeName);
            var original = Sample(type, 0);

            object copy;
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, original);
                stream.Position = 0;
                copy = Serializer.NonGeneric.Deserialize(type, stream);
            }

            var settings = new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc };
            Assert.Equal(JsonConvert.SerializeObject(original, settings), JsonConvert.SerializeObject(copy, settings));
        }

        [Fact]
        public void TheLocalModelMapsAndSavesOnSqlite()
        {
            string db = Path.Combine(Path.GetTempPath(), "p009-" + Guid.NewGuid().ToString("N") + ".db");
            var cfg = new Configuration()
                .SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.SQLiteDialect).AssemblyQualifiedName)
                .SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName)
                .SetProperty(NHibernate.Cfg.Environment.ConnectionString, "Data Source=" + db + ";Version=3");
            var factory = Fluently.Configure(cfg)
                .Mappings(m => m.FluentMappings.AddFromAssemblyOf<DeviceMapping>())
                .ExposeConfiguration(c => new SchemaExport(c).Create(false, true))
                .BuildSessionFactory();
            var device = new Device { Name = "printer", IpAddress = "10.0.0.9", LastSeen = new DateTime(2020, 1, 2) };
            device.OS.OSName = "Linux";
            var task = new NMapTask { Id = Guid.NewGuid(), Name = "scan", CommandLine = "-O", Assignments = new Dictionary<Guid, PerDeviceTaskAssignment>() };
            try
            {
                using (var session = factory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    session.Save(device);
                    task.AssignDevice(device);
                    session.Save(task);
                    tx.Commit();
                }

                using (var session = factory.OpenSession())
                {
                    var saved = Assert.IsType<NMapTask>(session.Get<PerDeviceTask>(task.Id));
                    Assert.Equal("-O", saved.CommandLine);
                    var assigned = saved.Assignments[device.Id].Device;
                    Assert.Equal("printer", assigned.Name);
                    Assert.Equal("Linux", assigned.OS.OSName);
                }
            }
            finally
            {
                factory.Dispose();
                File.Delete(db);
            }
        }

        [Fact]
        public void SnapshotSeesAChangeOfTheDevicesOS()
        {
            var device = new Device { Name = "printer" };
            device.OS.OSName = "Linux";
            Device snapshot = device.Clone();
            Assert.False(device.HasChangedFrom(snapshot));

            device.OS.OSName = "Windows";
            Assert.True(device.HasChangedFrom(snapshot));
        }

        // fills every member the contract carries with a value other than its default
        private static object Sample(Type type, int depth)
        {
            if (type == typeof(string)) return "s";
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) return Convert.ChangeType(7, type);
            if (type == typeof(decimal)) return 12.5m;
            if (type == typeof(double)) return 1.5d;
            if (type == typeof(bool)) return true;
            if (type == typeof(Guid)) return new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            if (type == typeof(DateTime)) return new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            if (Nullable.GetUnderlyingType(type) != null) return Sample(Nullable.GetUnderlyingType(type), depth);
            if (type.IsEnum) return Enum.GetValues(type).Cast<object>().Last();
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), 1);
                array.SetValue(Sample(type.GetElementType(), depth), 0);
                return array;
            }
            var instance = Activator.CreateInstance(type);
            if (depth > 3) return instance;
            foreach (var property in type.GetProperties().Where(p => p.CanWrite && p.IsDefined(typeof(ProtoMemberAttribute), true)))
                property.SetValue(instance, Sample(property.PropertyType, depth + 1), null);
            return instance;
        }
    }
}
