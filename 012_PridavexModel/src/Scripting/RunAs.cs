namespace Pridavex.Model.Scripting
{
	public enum RunAs {
		User = 0,
		System = 1
	}
}
