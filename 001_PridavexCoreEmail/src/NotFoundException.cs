/*
 * Parameterless exception type with no message or extra data.
 */
using System;

namespace Pridavex.Core.Email
{
	public class NotFoundException : Exception
	{
		public NotFoundException()
			: base()
		{
		}
	}
}
