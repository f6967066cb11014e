using System;
using System.Collections.Generic;
using NHibernate.Validator.Engine;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Web.Exceptions
{
    /// <summary>
    /// The answer an ExtJS form expects when a submit fails: success false, the message of each
    /// invalid field by field name, or the error's message.
    /// </summary>
    public class ExtjsFormError
    {
        public ExtjsFormError(InvalidValue[] invalidValues)
        {
            Errors = new Dictionary<string, string>();
            foreach (var invalidValue in invalidValues)
            {
                Errors[invalidValue.PropertyName] = invalidValue.Message;
            }
        }

        public ExtjsFormError(Exception exception)
        {
            Errors = new Dictionary<string, string>();
            Message = exception.Message;
        }

        [JsonProperty("success")]
        public bool Success
        {
            get { return false; }
        }

        [JsonProperty("errors")]
        public IDictionary<string, string> Errors { get; private set; }

        [JsonProperty("message", NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; private set; }
    }
}
