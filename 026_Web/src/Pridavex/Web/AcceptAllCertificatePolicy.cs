/*
 * Implements ICertificatePolicy so that a server certificate passes only when the reported problem
 * code is zero, and any nonzero code rejects it.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Pridavex.Web
{
	public class AcceptAllCertificatePolicy : ICertificatePolicy
	{
		public AcceptAllCertificatePolicy()
		{
		}

		public bool CheckValidationResult(ServicePoint sPoint, X509Certificate cert, WebRequest wRequest, int certProb)
		{
			// Accept only certificates without validation problems
			return certProb == 0;
		}
	}
}
