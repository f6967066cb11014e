/*
 * Contract for a host that exposes its own ID and partition ID and writes text to a log.
 */
namespace Pridavex.Core.Email
{
	public interface IIdentityHost
	{
		decimal GetID();
		decimal GetPartitionID();
		
		void Log(string text);
	}
}
