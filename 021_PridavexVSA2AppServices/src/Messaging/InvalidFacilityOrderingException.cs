/*
 * Exception for facilities added to the container out of the order they depend on.
 */
using System;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class InvalidFacilityOrderingException : Exception
	{
		public InvalidFacilityOrderingException(string message) : base(message)
		{
		}
	}
}
