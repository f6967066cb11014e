using System;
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

        private static void Manager(ISession session)
        {
            if (session.Get<AVManager>(AVManager.DefaultId) == null)
            {
                AVProfile profile = new AVProfile { Name = "Sample Profile" };
                session.Save(profile);
                // the manager's scripts are those the module stored
                AVManager manager = new AVManager
                {
                    DefaultProfile = profile,
                    InstallForcedScript = session.Load<Script>((int)AVScript.InstallViaKServer),
                    InstallPoliteScript = session.Load<Script>((int)AVScript.UpgradePolite),
                    RemoveScript = session.Load<Script>((int)AVScript.Remove),
                    EnableDisableScript = session.Load<Script>((int)AVScript.EnableDisableFileMonitor),
                    FullScanScript = session.Load<Script>((int)AVScript.FullScan),
                    CancelFullScanScript = session.Load<Script>((int)AVScript.CancelFullScan),
                    UpdateScript = session.Load<Script>((int)AVScript.Update),
                    UpdateConfigScript = session.Load<Script>((int)AVScript.LoadConfiguration)
                };
                session.Save(manager, AVManager.DefaultId);
            }
        }
    }
}
