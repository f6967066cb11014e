namespace Pridavex.VSA2.Model.Context
{
    /// <summary>
    /// User Object types should implement this interface to enforce object level filtering.
    /// </summary>
    public interface IUserScoped 
    {
        int UserId { get; set; }
    }
}
