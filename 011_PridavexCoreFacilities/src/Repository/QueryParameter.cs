using NHibernate.Type;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// A named parameter of a named query, with the NHibernate type it binds as.
    /// </summary>
    public class QueryParameter
    {
        private readonly string name;
        private readonly object value;
        private readonly IType type;

        public QueryParameter(string name, object value, IType type)
        {
            this.name = name;
            this.value = value;
            this.type = type;
        }

        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
        }

        public IType Type
        {
            get { return type; }
        }
    }
}
