/*
 * Shifts DateTime values between user time and server time by the context's TimeZoneOffset in
 * minutes. The offset is read from the context on every call rather than stored, so each
 * conversion uses the context's current value.
 */
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.Web.Modules
{
    public class VSATimeConverter : IVSATimeConverter, IService
    {
        private IFullVSAContext vsaContext;

        public VSATimeConverter(IFullVSAContext vsaContext)
        {
            this.vsaContext = vsaContext;
        }

        public System.DateTime FromUserTimeToKServerTime(System.DateTime src)
        {
            // Subtracts the offset, so with an offset of 120, 14:00 user time becomes 12:00 server
            // time.
            return src.AddMinutes(-vsaContext.TimeZoneOffset);
        }

        public System.DateTime FromKServerTimeToUserTime(System.DateTime src)
        {
            // Adds the offset, the exact inverse of the method above, so 12:00 server time with
            // offset 120 becomes 14:00.
            return src.AddMinutes(vsaContext.TimeZoneOffset);
        }
    }
}
