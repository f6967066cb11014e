/*
 * Three port scan depths: None, Basic and Full.
 */
namespace Pridavex.VSA2.Web.Controllers.Profile
{
    public enum PortScanDepth
    {
        None, Basic, Full
    }
}
