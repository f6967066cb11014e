/*
 * Send states; NotSent is 0 and later members count up from 1.
 */
namespace Pridavex.Core.Email
{
	public enum SendStatus
	{
		NotSent = 0,
		Sending,
		Sent,
		Cancelled,
		Failed,
		Immediate
	}
}
