/*
 * Builds a product version string and stores it as a persisted property. SeedAVData runs
 * SeedVersion under a transaction and audit-logs any exception instead of rethrowing it.
 * SeedVersion takes the major, minor and build numbers from the assembly that defines OldIoC. It
 * takes the fourth part from the build number of a DLL named in the install manifest, and uses the
 * web assembly when no name is found or the DLL can't be read. A missing EPS-Version property is
 * created; an existing one has its value replaced and the same string is written to a partnerApp
 * row.
 */
using System;
using System.Web;
using System.Xml;
using Pridavex.CoreFacilities.Repository.Transform;
using log4net;
using Pridavex.Service;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Model;
using Pridavex.Model.Session;
using NHibernate.Criterion;
using NHibernate.Transform;
using NHibernate;
using Pridavex.NHib.Repository;
using Pridavex.CoreFacilities.Repository;



namespace Pridavex.Service.TELSAVIA.Impl
{
	public class TELSAVIASeedService : BaseNHibernateService, IKESSeedService
	{

		static ILog log = LogManager.GetLogger(typeof(TELSAVIASeedService));
		
		#region IKESSeedService Members

		[Transaction]
		public virtual void SeedAVData()
		{
			log.Info("Line 22: Beginning");
    		AuditLogger.Log("SeedVersion Data");
    		try
    		{
				// Exceptions from SeedVersion stop here after being written to the audit log, so
				// callers never see the failure.
				SeedVersion();
    		}
    		catch (Exception ex)
    		{
    			AuditLogger.Log("SeedAVData failed in SeedVersion: " + ex.Message);
    		}
		}

		#endregion

		protected void SeedVersion()
		{
        string path = VSAContext.Server.MapPath("/install/");
        string avFileName = "";
        try
        {
            // Scans the manifest for the last file entry whose name starts with Pridavex and ends
            // in .dll; a missing or unreadable manifest leaves the name empty.
            using (XmlReader reader = XmlReader.Create(path + "kweb-telsavia.xml"))
            while (reader.Read())
            {
                if (reader.Name == "file")
                {
                    string fileName = reader["filename"];
                    if (fileName != null && fileName.StartsWith("Pridavex") && fileName.EndsWith(".dll"))
                        avFileName = fileName;
                }
            }
        }
        catch (Exception)
        {
        }
        Version avAssembleVersion;
        // The assembly's file location is read rather than the loaded assembly object; its version
        // supplies the first three parts of the stored string.
        var webAssemblyName = System.Reflection.AssemblyName.GetAssemblyName(System.Reflection.Assembly.GetAssembly(typeof(Pridavex.CoreFacilities.OldIoC)).Location);
        Version webAssembleVersion = webAssemblyName.Version;
        if (!string.IsNullOrEmpty(avFileName))
        {
            try
            {
                // Looks in the AntivirusTab bin folder; if the file is missing or unreadable, the
                // web assembly version is used, so the fourth part equals the web build.
                var avAssemblyName = System.Reflection.AssemblyName.GetAssemblyName(VSAContext.Server.MapPath("/AntivirusTab/bin/" + avFileName));
                avAssembleVersion = avAssemblyName.Version;
            }
            catch ( Exception)
            {
                avAssembleVersion = webAssembleVersion;
            }
        }
        else
            avAssembleVersion = webAssembleVersion;
        // The lookup is by the fixed TempName, and a null result takes the create branch below.
        var listTemp = Repository<PridavexProperty>.FindOne(Restrictions.Eq("TempName", "EPS-Version"));
        if (listTemp == null)
        {
            listTemp = new PridavexProperty { TempName = "EPS-Version" };
            listTemp.ExpireTemp = new DateTime(2033, 1, 1);
            listTemp.TempValue = String.Format("{0}.{1}.{2}.{3}",
                                               webAssembleVersion.Major, webAssembleVersion.Minor,
                                               webAssembleVersion.Build, avAssembleVersion.Build);
            Repository<PridavexProperty>.Save(listTemp);
        }
        else
        {
            listTemp.TempValue = String.Format("{0}.{1}.{2}.{3}",
                                               webAssembleVersion.Major, webAssembleVersion.Minor,
                                               webAssembleVersion.Build, avAssembleVersion.Build); ;
            // An existence check on the partnerApp table guards this update, so databases without
            // the table skip it; it runs only when the property already existed.
            string strUpdVersion = "if exists (select id from sysobjects where name='partnerApp') update partnerApp set version='" + listTemp.TempValue + "' where id='15' and ref='TELSAVIA'";
            Pridavex.NHib.Repository.
                Repository.ExecuteNHibernate(strUpdVersion);
        }

		}

		protected void FixDBSchema()
		{
			
		}
		

		protected void SeedProfiles()
		{
			
		}

		protected void SeedAVManager()
		{
			
		}


		protected void SeedInitialJobs()
		{
				
		}

	}
}
