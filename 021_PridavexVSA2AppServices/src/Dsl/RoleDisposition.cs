namespace Pridavex.VSA2.AppServices.Dsl
{
    public enum RoleDisposition
    {
        /// <summary>
        /// The rule does not specify the role.
        /// </summary>
        Pass,
        
        /// <summary>
        /// Include this role. 
        /// </summary>
        Accept,
        
        /// <summary>
        /// Do not allow the role, even if it supplied from other rules.
        /// </summary>
        Reject,

        /// <summary>
        /// Do not include this role, unless another rule Accepts it.
        /// </summary>
        Propose
    }
}
