/*
 * Class attribute holding one parent number; it can be applied several times and is inherited by
 * subclasses.
 */
using System;

namespace Pridavex.VSA2.AppServices.CoreIntegration
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class PermissionsParentAttribute : Attribute
	{
	    private int parent;
	    public PermissionsParentAttribute(int parent)
		{
			this.parent = parent;
		}
	}
}
