/*
 * Exception that carries the SendStatus value judged invalid, readable through the SendStatus
 * property.
 */
using System;

namespace Pridavex.Core.Email
{
	public class InvalidSendStatusException : Exception
	{
		private SendStatus status;

		public InvalidSendStatusException(SendStatus status)
			: base()
		{
			this.status = status;
		}

		public SendStatus SendStatus
		{
			get { return status; }
		}
	}
}
