/*
 * Enumerates callback choices: None, OnSuccess, OnFailure and OnDone, numbered zero to three.
 */
namespace Pridavex.Model.Core
{
	public enum Callback {
		None = 0,
		OnSuccess = 1,
		OnFailure = 2,
		OnDone = 3
	}
}
