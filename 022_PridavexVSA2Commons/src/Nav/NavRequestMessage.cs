namespace Pridavex.VSA2.Commons.Nav
{
    /// <summary>
    /// Asks each navigation module to add its nodes under <see cref="RootNode"/>.
    /// </summary>
    public class NavRequestMessage
    {
        public NavRequestMessage()
        {
            RootNode = new NavNode("Root");
        }

        public NavNode RootNode { get; private set; }
    }
}
