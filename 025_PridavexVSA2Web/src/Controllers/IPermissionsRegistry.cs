namespace Pridavex.VSA2.Web.Controllers
{
    /// <summary>
    /// Marks a module's permissions registry; each is registered under its name less "Permissions".
    /// </summary>
    public interface IPermissionsRegistry
    {
    }
}
