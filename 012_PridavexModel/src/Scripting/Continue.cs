/*
 * Enumerates five continuation modes for scripting steps, numbered zero to four.
 */
namespace Pridavex.Model.Scripting
{
	public enum Continue {
		WithoutWaiting = 0,
		WhenFinished = 1,
		FollowOnRunResult = 2,
		Next = 3,
		PostponeScriptUntilReboot = 4,
	}
}
