namespace Pridavex.VSA2.Model.Targets
{
    public class Target
    {
        public virtual long Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string FullPath
        {
            get { return CalculatedFullPath; }
            protected set { }
        }

        public virtual string CalculatedFullPath
        {
            get { return Name; }
        }
    }
}
