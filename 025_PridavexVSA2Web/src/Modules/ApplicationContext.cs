/*
 * Builds site URLs by prefixing an application path. SiteContext uses a path fixed at
 * construction, while HttpSiteContext reads it from the current request on each call. For example,
 * path "/app", controller "agents" and action "list" give "/app/agents/list.rails".
 */
using Castle.Facilities.FactorySupport;
using Castle.Windsor;
using Castle.MonoRail.Views.Brail;
using System.Web;

namespace Pridavex.VSA2.Web.Modules
{      
  public class SiteContext : ISiteContext
  {
    private string applicationPath;
    public SiteContext(string applicationPath)
    {
      this.applicationPath = applicationPath;
    }

    public string GetUrl( string controller, string action )
    {
      return string.Format("{0}/{1}/{2}.rails",applicationPath, controller,action);
    }
    public string GetUrl( string relUrl ) 
    { 
      return string.Format( "{0}/{1}", applicationPath, relUrl ); 
    } 
  }

  public class HttpSiteContext : ISiteContext
  {
    public string GetUrl(string controller, string action)
    {      
      // HttpContext.Current is only available while a request is being served, so this must not be
      // called from background threads.
      string route = HttpContext.Current.Request.ApplicationPath;
      return string.Format("{0}/{1}/{2}.rails", route, controller, action);
    }

    public string GetUrl(string relUrl)
    {
      string route = HttpContext.Current.Request.ApplicationPath;
      return string.Format("{0}/{1}", route, relUrl);
    }
  }
}
