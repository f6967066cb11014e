namespace Pridavex.AppFoundation.Presentation
{
    public class ViewDateTimeField : ViewField
    {
        public ViewDateTimeField(string name)
            : base(name)
        {
        }
    }
}
