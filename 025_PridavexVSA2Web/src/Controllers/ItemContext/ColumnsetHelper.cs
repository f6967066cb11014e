using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    /// <summary>
    /// The columnset properties of an item type and its named views; writes a page of items as the
    /// JSON an ExtJS grid reads (metaData with fields and columns, total, rows). Registered by convention.
    /// </summary>
    public abstract class ColumnsetHelper<T> : IService
    {
        private readonly IList<ColumnsetProperty<T>> properties;
        private readonly IList<ColumnsetDefinition> columnsets;

        protected ColumnsetHelper(IList<ColumnsetProperty<T>> properties, IList<ColumnsetDefinition> columnsets)
        {
            this.properties = properties;
            this.columnsets = columnsets;
        }

        protected IList<ColumnsetDefinition> Columnsets
        {
            get { return columnsets; }
        }

        public ColumnsetProperty<T> GetProperty(string name)
        {
            var property = properties.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
                throw new ArgumentException(string.Format("No column '{0}' for {1}", name, typeof(T).Name), "name");
            return property;
        }

        public string GetResultsAsSerializedJobject(string viewId, IEnumerable<T> results, int total)
        {
            var view = GetView(viewId);

            var rows = new JArray();
            foreach (var item in results)
            {
                var row = new JObject();
                foreach (var property in view)
                {
                    var value = property.Extract(item);
                    row[property.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                }
                rows.Add(row);
            }

            var metaData = new JObject
            {
                { "root", "rows" },
                { "totalProperty", "total" },
                { "fields", JArray.FromObject(view.Select(x => x.GetJsonField())) },
                { "columns", JArray.FromObject(view.Where(x => !x.InternalOnly).Select(x => x.GetGridColumn())) }
            };

            var result = new JObject { { "metaData", metaData }, { "total", total }, { "rows", rows } };
            return result.ToString(Formatting.None);
        }

        private IList<ColumnsetProperty<T>> GetView(string viewId)
        {
            var columnset = columnsets.FirstOrDefault(x => string.Equals(x.Name, viewId, StringComparison.OrdinalIgnoreCase));
            if (columnset == null)
                throw new ArgumentException(string.Format("No view '{0}' for {1}", viewId, typeof(T).Name), "viewId");
            return columnset.PropertyNames.Select(GetProperty).ToList();
        }
    }
}
