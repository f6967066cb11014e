/*
 * NHibernate mapping type that stores OsType enum values by name in a string column.
 */
using NHibernate.Type;

namespace Pridavex.Model
{
    public class OsTypeType : EnumStringType
    {
        public OsTypeType()
                : base(typeof(OsType))
        { }
    }
}
