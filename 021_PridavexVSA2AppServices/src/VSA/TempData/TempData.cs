/*
 * Immutable record of one temporary name and value pair, with an expiry time and an optional
 * creation date, all fixed in the constructor.
 */
using System;

namespace Pridavex.VSA2.AppServices.VSA.TempData
{
    public class TempData
    {
        private readonly string name;
        private readonly string value;
        private readonly DateTime expireTemp;
        /// <summary>
        /// Nullable, so a record may be stored without a creation date.
        /// </summary>
        private readonly DateTime? creationDate;
        public TempData(string name, string value, DateTime expireTemp, DateTime? creationDate)
        {

            this.name = name;
            this.value = value;
            this.expireTemp = expireTemp;
            this.creationDate = creationDate;
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
        }

        public DateTime ExpireTemp
        {
            get { return expireTemp; }
        }

        public DateTime? CreationDate
        {
            get { return creationDate; }
        }
    }
}
