namespace Pridavex.Model.Scripting
{
	public enum Continue {
		WithoutWaiting = 0,
		WhenFinished = 1
	}
}
