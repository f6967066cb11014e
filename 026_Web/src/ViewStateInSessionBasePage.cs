using System.Web;
using System.Web.UI;

using System.Web.SessionState;

public class ViewStateInSessionBasePage : Page 
{
    protected override PageStatePersister PageStatePersister
    {
        get
        {
            return new MySessionPageStatePersister(this);
        }
    }
} 

public class MySessionPageStatePersister : SessionPageStatePersister 
{
    public MySessionPageStatePersister(Page page)
        : base(page)
    {
    }
	
    public override void Save()
    {
        base.Save();
    }
}
