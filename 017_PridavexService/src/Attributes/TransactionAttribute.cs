using System;

namespace Pridavex.Service.Attributes
{
	/// <summary>
	/// The service method runs in a transaction of the current unit of work.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class TransactionAttribute : Attribute
	{
	}
}
