using System;
using System.Data;
using System.IO;
using NHibernate;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Rhino.Commons;

namespace Pridavex.Tests.P008
{
    /// <summary>
    /// Rows the antivirus jobs start from: the manager, agents with an installed antivirus feature.
    /// </summary>
    public static class Seed
    {
        public static Agent Agent(string id)
        {
            AntivirusModule.InTransaction(delegate
            {
                ISession session = UnitOfWork.CurrentSession;
                Manager(session);
                Agent agent = new Agent { Id = id, Name = id, GroupName = "p008", FullName = id + ".p008" };
                agent.Antivirus = new AVFeature(agent);
                agent.Antivirus.AVManager = session.Get<AVManager>(AVManager.DefaultId);
                agent.Antivirus.InstallStatus = InstallStatusType.Installed;
                agent.Antivirus.AVClientVersion = "2012.0.1";
                session.Save(agent);
                session.Save(agent.Antivirus);
            });
            return Read(s => s.Get<Agent>(id));
        }

        public static AVFeature Feature(string agentId)
        {
            return Read(s => s.Get<Agent>(agentId).Antivirus);
        }

        public static T Read<T>(Func<ISession, T> query)
        {
            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
            {
                T result = query(UnitOfWork.CurrentSession);
                NHibernateUtil.Initialize(result);
                return result;
            }
        }

        // the manager and its default profile as a user loads them: the site's antivirus.sqlite.sql
        private static void Manager(ISession session)
        {
            using (IDbCommand command = session.Connection.CreateCommand())
            {
                session.Transaction.Enlist(command);
                command.CommandText = File.ReadAllText(Path.Combine(WebHost.Root(), "008_PridavexAppTELSAVIA", "site", "antivirus.sqlite.sql"));
                command.ExecuteNonQuery();
            }
        }
    }
}
