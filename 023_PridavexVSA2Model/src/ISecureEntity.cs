using System;

namespace Pridavex.VSA2.Model
{
    /// <summary>
    /// Classes that implement this interface offer the ability to be role-filtered
    /// via an object-level security filter as part of NHibernate's CRUD operations.
    /// </summary>
    public interface ISecureEntity
    {
        /// <summary>
        /// Represents the "key" by which a ISecureEntity is identified.  ISecureEntity
        /// objects that should follow the same filtering rules as one another should
        /// have the same "SecurityKey."
        /// For instance, if a group-level filter is applied to a set of machines
        /// in order to restrict their view, they should all share the same 
        /// SecurityKey.
        /// </summary>
        Guid SecurityKey { get; set; }
    }
}
