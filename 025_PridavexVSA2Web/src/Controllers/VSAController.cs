using Castle.MonoRail.Framework;
using NHibernate;
using Pridavex.VSA2.Web.Controllers.Rescues;

namespace Pridavex.VSA2.Web.Controllers
{
    /// <summary>
    /// Base of the application's controllers: the request's NHibernate session and the session
    /// factory come from the container; errors are answered by the global rescue page.
    /// </summary>
    [Rescue(typeof(GlobalRescueController))]
    public abstract class VSAController : SmartDispatcherController
    {
        public ISession NHSession { get; set; }

        public ISessionFactory NHSessionFactory { get; set; }
    }
}
