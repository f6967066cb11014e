using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    [Serializable]
    [XmlRootAttribute("TicketSourceParameter")]
    public class TicketSourceParameter
    {
        #region private members

        /// <summary>
        /// Stays 0, outside the accepted range, until SourceId is set.
        /// </summary>
        private int sourceId = 0;
        private string sourceTag = string.Empty;
        private string sourceValue = string.Empty;

        #endregion

        #region properties

        /// <summary>
        /// indicates the ticket source parameter id of this instance.
        /// Ticket source id will be between 1 and Common.MAX_TICKET_SOURCE_PARAMS.
        /// </summary>
        [XmlAttribute("SourceId")]
        public int SourceId
        {
            get { return sourceId; }
            set 
            {
                //runtime validation
                if (value < 1 || value > Common.MAX_TICKET_SOURCE_PARAMS)
                {
                    // Bounds are inclusive: with a limit of N, 1 and N are accepted, while 0 and
                    // N+1 throw.
                    string err = string.Format(
                        "TicketSourceParameter.SourceId must be between 1 and {0}.",
                        Common.MAX_TICKET_SOURCE_PARAMS);

                    throw new ArgumentException(err);
                }

                sourceId = value;
            }
        }

        /// <summary>
        /// gets/sets the TicketSourceParameter tag of
        /// this Parameter instance. Setter will throw an exception if
        /// an empty string or null is passed.
        /// </summary>
        [XmlAttribute("SourceTag")]
        public string SourceTag
        {
            get { return sourceTag; }
            set
            {
                //ensure the tag cannot be set to an empty string/null
                if (string.IsNullOrEmpty(value))
                {
                    string err = "TicketSourceParameter.SourceTag cannot be empty or null.";
                    throw new ArgumentException(err);
                }

                // Only null and empty are rejected before trimming, so a whitespace-only tag is
                // stored as an empty string.
                sourceTag = value.Trim();
            }
        }

        /// <summary>
        /// gets/sets the TicketSourceParameter's value of
        /// this instance. An empty string or null is stored
        /// as an empty string.
        /// </summary>
        [XmlAttribute("SourceValue")]
        public string SourceValue
        {
            get { return sourceValue; }
            set { sourceValue = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim(); }
        }

        /// <summary>
        /// this property gets the SourceValue as
        /// an encoded SQL query parameter. 
        /// </summary>
        [XmlIgnore]
        public string SourceValueForSql
        {
            // Doubles each single quote for use inside a quoted SQL string literal, so O'Neil
            // becomes O''Neil. The stored value is left unchanged.
            get { return sourceValue.Replace("'", "''"); }
        }

        #endregion
    }
}
