/*
 * Deletes a registry key: it keeps the key path in Param1 and always reports the DeleteRegistryKey
 * type, whatever the base field holds.
 */
namespace Pridavex.VSA2.ScriptBuilding.Actions
{
	public class DeleteRegistryKeyAction : AgentProcedureAction
	{
		public DeleteRegistryKeyAction() { }
		public DeleteRegistryKeyAction( string regKey ) : this()
		{
			RegKey = regKey;
		}

		override public ActionTypeEnum ActionType { get { return ActionTypeEnum.DeleteRegistryKey; } }

		virtual public string RegKey
		{
			get { return Param1; }
			set { Param1 = value;; }
		}

		public override string ToString()
		{
			return string.Format( "Delete registry key '{0}'", RegKey );
		}
	}
}
