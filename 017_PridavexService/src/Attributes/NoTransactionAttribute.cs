using System;

namespace Pridavex.Service.Attributes
{
	/// <summary>
	/// The service method runs in the current unit of work without opening a transaction.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class NoTransactionAttribute : Attribute
	{
	}
}
