namespace Pridavex.Model.CoreModels
{
    public class DataFieldValue
    {
        public string value;
    }
}
