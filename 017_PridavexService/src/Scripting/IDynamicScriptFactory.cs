namespace Pridavex.Service.Scripting
{
	/// <summary>
	/// Marks a class that builds scripts at run time; ScriptManager registers it under its own
	/// "I" + class name interface.
	/// </summary>
	public interface IDynamicScriptFactory
	{
	}
}
