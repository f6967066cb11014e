namespace Pridavex.AppFoundation.Presentation
{
    public class ViewIntegerField : ViewField
    {
        public ViewIntegerField(string name)
            : base(name)
        {
        }
    }
}
