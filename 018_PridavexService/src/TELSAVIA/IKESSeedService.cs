/*
 * Declares one seeding entry point, implemented in this document by TELSAVIASeedService.
 */
namespace Pridavex.Service.TELSAVIA
{
	public interface IKESSeedService
	{
		void SeedAVData();
	}
}
