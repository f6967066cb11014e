/*
 * A page base class that keeps view state in the ASP.NET session through
 * SessionPageStatePersister, and falls back to the default persister when constructing it throws
 * NotImplementedException.
 */
using System.Web;
using System.Web.UI;

using System.Web.SessionState;

public class ViewStateInSessionBasePage : Page 
{
    protected override PageStatePersister PageStatePersister
    {
        get
        {
            try
            {
                return new MySessionPageStatePersister(this);
            }
            catch (System.NotImplementedException)
            {
                // Mono's SessionPageStatePersister is not implemented: keep view state in the page.
                return base.PageStatePersister;
            }
        }
    }
} 

public class MySessionPageStatePersister : SessionPageStatePersister 
{
    public MySessionPageStatePersister(Page page)
        : base(page)
    {
    }
	
    /// <summary>
    /// Adds no behaviour, because the base persister does all the saving.
    /// </summary>
    public override void Save()
    {
        base.Save();
    }
}
