namespace Pridavex.AppFoundation.Presentation
{
    /// <summary>
    /// A dialog control showing the record field of the same name; a disabled one takes no input.
    /// </summary>
    public abstract class ViewField
    {
        private readonly string name;

        public bool disabled;

        protected ViewField(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
