/*
 * An alert template: an integer Id, plus subject and body text.
 */
using System;

namespace Pridavex.Model
{
	public interface IAlertTemplate
	{
		Int32 Id { get; set; }
		String Subject { get; set; }
		String Body { get; set; }
	}
}
