using System;

namespace Pridavex.Web
{
	public class InvalidSessionEventArgs : EventArgs
	{
		private bool isCancelled;

		public bool IsCancelled
		{
			get { return isCancelled; }
		}

		public void Cancel()
		{
			isCancelled = true;
		}
	}
}
