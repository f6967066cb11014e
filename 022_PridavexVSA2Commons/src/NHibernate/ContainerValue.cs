namespace Pridavex.VSA2.Commons.NHibernate
{
    /// <summary>
    /// Holds one value for as long as the container keeps this instance (per thread or per web request).
    /// </summary>
    public class ContainerValue<T> : IContainerValue<T> where T : class
    {
        private T current;

        public T Current
        {
            get { return current; }
        }

        public void Set(T value)
        {
            current = value;
        }

        public void Clear()
        {
            current = null;
        }
    }
}
