/*
 * Fluent builder for a ColumnsetProperty: Property(name) starts one with a header derived from the
 * camel-case name, each chained method sets fields on the single wrapped instance and returns the
 * builder, and the implicit conversion hands out that same instance. Because the conversion
 * returns the wrapped object itself, not a copy, later calls on the builder still change a column
 * already converted.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Pridavex.VSA2.Commons.ExtJSHelpers;

namespace Pridavex.VSA2.Commons.Views
{
    public class ColumnsetPropertyBuilder<SOURCE>
    {
        private readonly ColumnsetProperty<SOURCE> prop;

        public ColumnsetPropertyBuilder()
        {
            prop = new ColumnsetProperty<SOURCE>();
        }

        public static ColumnsetPropertyBuilder<SOURCE> Property(string name)
        {
            return new ColumnsetPropertyBuilder<SOURCE>()
            {
                prop = {Name = name, Header = JsonFieldMetadata.FromCamelCase(name)}
            };
        }
        public ColumnsetPropertyBuilder<SOURCE> HeaderIs(string header)
        {
            prop.Header = header;
            return this;
        }

        /// <summary>
        /// This recomputes Type from the expression and can clear Sortable for unrecognized
        /// expression shapes, whatever order it is called in relative to NotSortable.
        /// </summary>
        public ColumnsetPropertyBuilder<SOURCE> MapTo(Expression<Func<SOURCE, object>> mapTo)
        {
            prop.MappedEntityProperty = mapTo;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> SortUsing(Expression<Func<SOURCE, object>> sortUsing)
        {
            prop.SortEntityProperty = sortUsing;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> CategoryIs(string category)
        {
            prop.Category = category;
            return this;
        }

        /// <summary>
        /// HasIcon, NoHeader and CustomRenderer also set Length, so whichever of these is called
        /// last decides the width.
        /// </summary>
        public ColumnsetPropertyBuilder<SOURCE> LengthIs(int length)
        {
            prop.ExplicitLength = true;
            prop.Length = length;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> HasIcon()
        {
            prop.Length = 8;
            prop.HasIcon = true;
            return this;
        }

        /// <summary>
        /// Header alone would fall back to Name once empty, so HideHeader is what blanks it in
        /// GetGridColumn; width becomes 5 characters, 25 px.
        /// </summary>
        public ColumnsetPropertyBuilder<SOURCE> NoHeader()
        {
            prop.Header = "";
            prop.HideHeader = true;
            prop.Length = 5;
            return this;
        }

        public static implicit operator ColumnsetProperty<SOURCE>(ColumnsetPropertyBuilder<SOURCE> source)
        {
            return source.prop;
        }

        public ColumnsetPropertyBuilder<SOURCE> CustomRenderer()
        {
            prop.Length = 8;
            prop.HasCustomRenderer = true;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> ToolTip(string toolTip)
        {
            prop.Description = toolTip;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> RendererDependsOn(params string[] props)
        {
            prop.PropertyDependencies = props;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> InternalOnly()
        {
            prop.InternalOnly = true;
            return this;
        }

        public ColumnsetPropertyBuilder<SOURCE> NotSortable()
        {
            prop.Sortable = false;
            return this;
        }
    }
}
