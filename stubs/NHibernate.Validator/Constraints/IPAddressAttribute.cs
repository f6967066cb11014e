// Stand-in for NHibernate.Validator: a dotted IPv4 address (null and empty pass).
namespace NHibernate.Validator.Constraints
{
    public class IPAddressAttribute : ConstraintAttribute
    {
        public override bool IsValid(object value)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
                return true;
            var parts = text.Split('.');
            if (parts.Length != 4)
                return false;
            foreach (var part in parts)
            {
                int octet;
                if (part.Length == 0 || part.Length > 3 || !int.TryParse(part, out octet) || octet < 0 || octet > 255)
                    return false;
            }
            return true;
        }

        public override string DefaultMessage
        {
            get { return "must be a valid IP address"; }
        }
    }
}
