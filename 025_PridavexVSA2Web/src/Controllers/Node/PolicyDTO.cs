/*
 * Pairs a policy path with template names; AssignedTemplates starts as an empty array.
 */
namespace Pridavex.VSA2.Web.Controllers.Node {
    public class PolicyDTO {
        public PolicyDTO()
        {
            AssignedTemplates = new string[0];
        }

        public string Path { get; set; }
        public string[] AssignedTemplates { get; set; }
    }
}
