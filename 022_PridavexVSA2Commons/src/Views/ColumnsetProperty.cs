/*
 * Describes one grid column over rows of type SOURCE: display settings such as header, width in
 * characters, tooltip and sortability, plus a mapping expression compiled once to pull the column
 * value from each row. Setting MappedEntityProperty also infers the client field type, sets
 * IsInNhibernate and may turn sorting off. GetJsonField and GetGridColumn turn the settings into
 * client store field and grid column metadata, and Extract runs the compiled mapper.
 * ColumnsetPropertyBuilder sets these properties fluently.
 */
using System;
using System.Linq.Expressions;
using Pridavex.VSA2.Commons.ExtJSHelpers;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.Views
{
    public class ColumnsetProperty<SOURCE>
    {
        #region default values

        /// <summary>
        /// Expression given to MappedEntityProperty; kept for the SortEntityProperty fallback and
        /// for the text in Extract's error message.
        /// </summary>
        private Expression<Func<SOURCE, object>> mappedEntityProperty;
        private Expression<Func<SOURCE, object>> sortEntityProperty;
        /// <summary>
        /// Compiled form of mappedEntityProperty; it stays null until MappedEntityProperty is set,
        /// and Extract then fails with a wrapped exception.
        /// </summary>
        private Func<SOURCE, object> mapper;
        #endregion

        /// <summary>
        /// Defaults: sortable, 25 characters wide (125 px in GetGridColumn), and an empty
        /// dependency array instead of null.
        /// </summary>
        public ColumnsetProperty()
        {
            Sortable = true;
            Length = 25;
            PropertyDependencies = new string[0];
        }
        /// <summary>
        /// Set by ColumnsetPropertyBuilder.LengthIs to mark the width as chosen explicitly; nothing
        /// in this class reads it.
        /// </summary>
        private bool explicitLength = false;
        public bool ExplicitLength { get { return explicitLength; } set { explicitLength = value; } }

        private bool noHeader = false;
        public bool NoHeader { get { return noHeader; } set { noHeader = value; } }
       
        private bool internalOnly = false;

        
        public  bool InternalOnly { get { return internalOnly; } set { internalOnly = value; } }
        

        private string name;
        public string Name { get { return name; } set { name = value; } }
        private string category;
        public string Category { get { return category; } set { category = value; } }
        private string header = ""; //default falls back on Name if left unset
        public string Header { 
            get
            {
                // Only the empty string triggers the fallback to Name; a header set to null is
                // returned as null.
                if (header != "") return header;
                return Name;
            }
            set { header = value; } 
        }

        private int length;
        /// <summary>
        /// Length in chars of the given column widget
        /// </summary>
        public int Length { get { return length; } set { length = value; } }
        private string description;
        /// <summary>
        /// Tooltip to be displayed on this column
        /// </summary>
        public string Description { get { return description; } set { description = value; } }
        private bool sortable;
        public bool Sortable { get { return sortable; } set { sortable = value; } }
        /// <summary>
        /// Set by GetEntityType: true when the mapping body is a member access or a conversion,
        /// false for method calls and every other shape.
        /// </summary>
        private bool isInNhibernate = false;
        [JsonIgnore]
        public bool IsInNhibernate { get { return isInNhibernate; } set { isInNhibernate = value; } }
        private bool hideHeader = false;
        /// <summary>
        /// When true, GetGridColumn sends an empty header even though Header itself falls back to
        /// Name.
        /// </summary>
        [JsonIgnore]
        public bool HideHeader { get { return hideHeader; } set { hideHeader = value; } }
        private bool hasIcon = false;
        [JsonIgnore]
        public bool HasIcon { get { return hasIcon; } set { hasIcon = value; } }
        private JSType type;
        /// <summary>
        /// Written as lowercase text by the custom converter; MappedEntityProperty overwrites it,
        /// so an explicit Type must be set after the mapping.
        /// </summary>
        [JsonConverter(typeof(Json.EnumAsStringToLowerConverter))]
        public JSType Type { get { return type; } set { type = value; } }
        
        [JsonIgnore]
        public Expression<Func<SOURCE, object>> MappedEntityProperty
        {
            get
            {
                return mappedEntityProperty;
            }
            set
            {
                // Setting a null expression throws on the Compile call below before anything else
                // changes.
                this.mappedEntityProperty = value;
                this.mapper = mappedEntityProperty.Compile();
                // GetEntityType also updates isInNhibernate and can clear sortable, so this setter
                // changes sorting as well as Type.
                var entityType = GetEntityType(mappedEntityProperty);
                this.Type = JsonFieldMetadata.ToJavascriptType(entityType, true);
            }
        }

        [JsonIgnore]
        public Expression<Func<SOURCE, object>> SortEntityProperty
        {
            get
            {
                // Falls back to the mapped expression, so a column without SortUsing sorts on its
                // display mapping.
                return sortEntityProperty == null ? mappedEntityProperty : sortEntityProperty;
            }
            // Used to set the sort index to a simple property, when MappedEntityProperty is a Complex Subquery.
            set
            {
                this.sortEntityProperty = value;
            }
        }

        /// <summary>
        /// Classifies the body of the mapping lambda. Because the lambda returns object, a
        /// value-type member such as x =&gt; x.Count is wrapped in Convert, and the operand's type
        /// (int) is used; a reference member such as x =&gt; x.Name is a plain MemberAccess with
        /// type string. Any Convert counts as IsInNhibernate, even one wrapping a method call. A
        /// bare method call yields its return type; any other shape, such as a conditional or a
        /// constant, yields object.
        /// </summary>
        private Type GetEntityType(Expression<Func<SOURCE, object>> property)
        {
            switch (property.Body.NodeType)
            {

                case ExpressionType.MemberAccess:
                    isInNhibernate = true;
                    var ma = property.Body as MemberExpression;
                    return ma.Type;
                case ExpressionType.Convert:
                    isInNhibernate = true;
                    return (property.Body as UnaryExpression).Operand.Type;
                //default to an expression that is a function call and not specially handled yet
                case ExpressionType.Call:
                    isInNhibernate = false;
                    return property.Body.Type;
            }
            //default type 
            sortable = false;
            isInNhibernate = false;
            return typeof(object);
        }

        private bool hidden = false;
        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }

        private bool hasCustomRenderer;
        [JsonIgnore] public bool HasCustomRenderer
        {
            get { return hasCustomRenderer; }
            set { hasCustomRenderer = value; }
        }

        /// <summary>
        /// Names of other properties a custom renderer needs, set by RendererDependsOn.
        /// </summary>
        public string[] PropertyDependencies { get; set; } 

        /// <summary>
        /// Store field metadata carries only the column name and the client type.
        /// </summary>
        public JsonField GetJsonField()
        {
            var field = new JsonField()
            {
                Name = this.Name,
                Type = this.Type,
            };
            return field;
        }

        /// <summary>
        /// Width is Length times 5, so the default 25 characters gives 125 px and an icon column of
        /// 8 gives 40 px.
        /// </summary>
        public GridColumn GetGridColumn()
        {
            var xType = GetColumnXType();

            var field = new GridColumn()
            {
                Header = HideHeader ? "" : Header,
                DataIndex = this.Name,
                Sortable = this.Sortable,
                Tooltip = this.Description,
                Width = Length * 5, //convert chars to px
                Xtype = xType
            };
            return field;
        }

        /// <summary>
        /// Precedence is custom renderer, then icon, then the type-based default from GridColumn; a
        /// custom renderer column named "Status" gets the xtype "statuscolumn".
        /// </summary>
        private string GetColumnXType()
        {
            var retVal = "";
            if (HasCustomRenderer)
            {
                retVal = this.Name.ToLower() + "column";
            }
            else if (HasIcon)
            {
                retVal = "iconcolumn";
            }
            else
            {
                retVal = GridColumn.GetXtype(this.Type);
            }

            return retVal;
        }

        /// <summary>
        /// Any exception from the mapper is rethrown with the column name and the mapping
        /// expression text, keeping the original as the inner exception.
        /// </summary>
        public object Extract(SOURCE source)
        {
            try
            {
                return mapper(source);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Could not process column {0} with formula {1}", Name, mappedEntityProperty), e);
            }
        }

        /// <summary>
        /// Shallow copy: the expressions, the compiled mapper and the PropertyDependencies array
        /// are shared with the original.
        /// </summary>
        public ColumnsetProperty<SOURCE> Clone()
        {
            return this.MemberwiseClone() as ColumnsetProperty<SOURCE>;
        }
    }
}
