using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;
using Pridavex.Utilities.Conversion;
using log4net;
using NHibernate.Properties;
using Telerik.WebControls;

namespace Pridavex.Web.Controls
{
    /// <summary>
    /// Inner content of the tag is parsed into AliasList, so alias items can be written directly
    /// between the control's tags.
    /// </summary>
    [ParseChildren(true, "AliasList")]
    public class TwoWayBinder : System.Web.UI.Control
    {
        private ListItemCollection items = new ListItemCollection();
        /// <summary>
        /// Tries the default property accessor first and falls back to field access, so paths can
        /// reach members with no property.
        /// </summary>
        private IPropertyAccessor propertyAccessor = new ChainedPropertyAccessor(new IPropertyAccessor[]{PropertyAccessorFactory.GetPropertyAccessor((string) null), PropertyAccessorFactory.GetPropertyAccessor("field")});

        /// <summary>
        /// Mirrors the items in AliasList, but provides a handy dictionary interface
        /// </summary>
        [Browsable(false)]
        public IDictionary<string, string> Aliases
        {
            get
            {
                // The dictionary is filled once on first read; items added to AliasList after that
                // are not seen, and a repeated Text keeps the last Value.
                if (!copiedInList)
                {
                    foreach (ListItem item in AliasList)
                    {
                        _Aliases[item.Text] = item.Value;
                    }
                    copiedInList = true;
                }
                return _Aliases;
            }
        }

        private IDictionary<string, string> _Aliases = new Dictionary<string, string>();
        private bool copiedInList = false;
        private IDictionary<string, System.Web.UI.Control> cntrls = new Dictionary<string, System.Web.UI.Control>();

        /// <summary>
        /// Dictionary of properties' getters by type
        /// Saves time by not needing to look up again in Hibernate
        /// </summary>
        private Dictionary<System.Type, Dictionary<string, IGetter>> getters =
            new Dictionary<System.Type, Dictionary<string, IGetter>>();

        /// <summary>
        /// Dictionary of properties' setters by type
        /// Saves time by not needing to look up again in Hibernate
        /// </summary>
        private Dictionary<System.Type, Dictionary<string, ISetter>> setters =
            new Dictionary<System.Type, Dictionary<string, ISetter>>();

        public event EventHandler<EventArgs> NeedDataSource;

        [System.Web.UI.IDReferenceProperty]
        public string ContainerId
        {
            get { return _ContainerId; }
            set { _ContainerId = value; }
        }

        [Editor(typeof (ListItemsCollectionEditor), typeof (UITypeEditor))]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public ListItemCollection AliasList
        {
            get { return items; }
            set { items = value; }
        }

        protected void OnNeedDataSource(EventArgs e)
        {
            EventHandler<EventArgs> h = NeedDataSource;
            if (h != null)
            {
                h(this, e);
            }
        }

        /// <summary>
        /// Handlers get the chance to assign DataSource before the fields are filled; with no
        /// DataSource nothing is bound.
        /// </summary>
        protected override void OnDataBinding(EventArgs e)
        {
            OnNeedDataSource(new EventArgs());

            base.OnDataBinding(e);

            if (DataSource != null)
            {
                Bind(DataSource);
            }
        }

        /// <summary>
        /// Reads data from the DataSource to fill the fields
        /// </summary>
        public void Bind(object bindFrom)
        {
            // Rescans the container on every call, so controls added since the last call are
            // picked up; stale entries are overwritten, never removed.
            LoadControlsFromContainer(false, false);
            System.Web.UI.Control ctrl;
            object data;
            string val;
            foreach (string key in cntrls.Keys)
            {
                ctrl = cntrls[key];
                data = Get(bindFrom, key);
                // A null value leaves the field unchanged rather than clearing it.
                if (data != null)
                {
                    val = data.ToString();

                    // The value must match an existing item's value, and a CheckBox path must hold
                    // a bool or the cast throws.
                    if (ctrl is ListControl)
                    {
                        (ctrl as ListControl).SelectedValue = val;
                    }
                    else if (ctrl is CheckBox)
                    {
                        (ctrl as CheckBox).Checked = (bool) data;
                    }
                    else if (ctrl is ITextControl)
                    {
                        // String collections are shown as one delimited string so Extract can
                        // split them back with Konvert.ToCollection.
                        if (data is ICollection<string>)
                        {
                            (ctrl as ITextControl).Text = Konvert.ToDelimitedString(data as System.Collections.Generic.ICollection<string>);
                        }
                        else
                        {
                            (ctrl as ITextControl).Text = val;
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Creates an object of the given type using data from the fields
        /// </summary>
        public object Extract(System.Type type)
        {
            System.Type stringCollType = typeof(ICollection<string>);
            LoadControlsFromContainer(false, false);
            // The type needs a public parameterless constructor; the new object carries only what
            // the fields supply.
            object target = System.Activator.CreateInstance(type);
            System.Web.UI.Control ctrl;
            object val;
            ISetter setter;
            System.Type paramType;
            string str;
            foreach (string key in cntrls.Keys)
            {
                ctrl = cntrls[key];
                val = null;

                setter = GetSetter(type, key);
                // The setter's single parameter type decides how the field's text is converted.
                paramType = setter.Method.GetParameters()[0].ParameterType;

                if (ctrl is ListControl)
                {
                    // Enum properties are matched without regard to case; other properties take the
                    // selected value converted to their type.
                    if (paramType.IsEnum)
                    {
                        val = Enum.Parse(paramType, (ctrl as ListControl).SelectedValue, true);
                    }
                    else
                    {
                        val = Convert.ChangeType((ctrl as ListControl).SelectedValue, Nullable.GetUnderlyingType(paramType) ?? paramType);
                    }
                }
                else if (ctrl is CheckBox)
                {
                    val = (ctrl as CheckBox).Checked;
                }
                else if (ctrl is ITextControl)
                {
                    str = (ctrl as ITextControl).Text;

                    // look at the param type and convert appropriately
                    if (stringCollType.IsAssignableFrom(paramType))
                    {
                        val = Konvert.ToCollection(str, paramType);
                    }
                    else if (paramType.IsEnum)
                    {
                        val = Enum.Parse(paramType, str);
                    }
                    else
                    {
                        // Convert.ChangeType uses the current culture, so numbers and dates are
                        // parsed by the page's culture.
                        System.Type convType = Nullable.GetUnderlyingType(paramType);
                        if (string.IsNullOrEmpty(str) && (convType != null || paramType.IsValueType))
                        {
                            if (convType == null)
                            {
                                continue;
                            }
                            val = null;
                        }
                        else
                        {
                            val = Convert.ChangeType(str, convType ?? paramType);
                        }
                    }
                }
                else
                {
                    // RadComboBox and the Rad input types are collected by the scan but reach this
                    // branch unless they implement ITextControl or derive from ListControl.
                    throw new System.Exception(string.Format("Could not find matching property for control '{0}'", ctrl.ID));
                }
                
                // Nested paths such as Agent.Org.Name create intermediate objects that a newly
                // created target holds as null.
                Set(target, key, val);
            }

            return target;
        }

        /// <summary>
        /// Creates an object of type T using data from the fields
        /// </summary>
        public T Extract<T>()
        {
            return (T) Extract(typeof (T));
        }

        /// <summary>
        /// Looks through Container for controls whose IDs start with _ and maps each to the property path its ID describes
        /// </summary>
        protected void LoadControlsFromContainer(bool loadGetters, bool loadSetters)
        {
            /*
             * This is a rare use of a Queue.  More often, a Dictionary or List is used for storing
             * values.  However, we do need to massage the ID of the controls to make it work, so it
             * takes a few more steps.
             */

            Queue<System.Web.UI.Control> queue = new Queue<System.Web.UI.Control>();

            // Breadth-first walk of the whole control tree under Container, including nested
            // naming containers.
            queue.Enqueue(Container);

            while (queue.Count > 0)
            {
                System.Web.UI.Control ctrl = queue.Dequeue();

                foreach (System.Web.UI.Control child in ctrl.Controls)
                {
                    queue.Enqueue(child);

                    string id = child.ID;

                    if (id != null && id.StartsWith("_"))
                    {
                        if (child is ITextControl
                            || child is CheckBox
                            || child is ListControl
                            || child is RadComboBox
                            || child is RadInputControl
                            || child is RadNumericTextBox)
                        {
                            // The ID's of the controls will be in the form _Agent_OrgName
                            // We convert to a path like Agent.OrgName
                            // If we see that the alias matches the first part of the path, we can swap it out with the real alias, and get a path like AgentListItem.Org.Name

                            string path = id.Replace('_', '.');
                            // Search starts after the leading dot, so for "_Agent_OrgName" the
                            // path ".Agent.OrgName" gives firstDot 6 and alias "Agent".
                            int firstDot = path.IndexOf('.', 1);

                            if (firstDot > 0)
                            {
                                string alias = path.Substring(1, firstDot - 1);
                                if (Aliases.ContainsKey(alias))
                                {
                                    // With alias Agent mapped to AgentListItem, ".Agent.OrgName"
                                    // becomes ".AgentListItem.OrgName".
                                    path = "." + Aliases[alias] + path.Substring(firstDot);
                                }
                            }

                            // Drops the leading dot; two controls yielding the same path leave
                            // only the last one found.
                            cntrls[path.Substring(1)] = child;
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public System.Web.UI.Control Container
        {
            get
            {
                if (_Container == null)
                {
                    // Looked up once and cached; ContainerId must name a control findable from the
                    // binder's naming container or the Page, or the scan fails on a null container.
                    _Container = NamingContainer.FindControl(_ContainerId) ?? Page.FindControl(_ContainerId);
                } 
                return _Container;
            }
            set { _Container = value; }
        }

        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        protected object Get(object target, string propString)
        {
            string[] props = propString.Split('.');
            object value = target;
            string cur = "";
            IGetter getTemp;

            foreach (string prop in props)
            {
                cur += prop;
                // Each step uses the runtime type of the current value; a null intermediate
                // object yields null for the whole path.
                if (value == null)
                {
                    return null;
                }
                getTemp = GetGetter(value.GetType(), prop);
                value = getTemp.Get(value);

                cur += ".";
            }

            return value;
        }

        protected void Set(object target, string propString, object val)
        {
            int pos = propString.LastIndexOf('.');
            // Walks to the object that owns the last segment; for "A.B.C" it gets A.B and sets C
            // on it.
            object targetValue = pos == -1 ? target : Get(target, propString.Substring(0, pos));
            if (targetValue == null)
            {
                // A missing intermediate object is created and set on its owner first.
                targetValue = System.Activator.CreateInstance(GetGetter(target.GetType(), propString.Substring(0, pos)).ReturnType);
                Set(target, propString.Substring(0, pos), targetValue);
            }

            ISetter setTemp = GetSetter(targetValue.GetType(), propString.Substring(pos + 1));

            setTemp.Set(targetValue, val);
        }

        protected IGetter GetGetter(System.Type t, string propString)
        {
            int pos = propString.IndexOf('.');
            IGetter tempGet;

            if (pos > -1)
            {
                tempGet = GetGetter(t, propString.Substring(0, pos));
                // Dotted paths recurse on the declared return type, so each segment is cached
                // under its own owning type.
                return GetGetter(tempGet.ReturnType, propString.Substring(pos + 1));
            }

            IGetter result;
            Dictionary<string, IGetter> propDict;

            if (getters.ContainsKey(t))
            {
                propDict = getters[t];
            }
            else
            {
                propDict = new Dictionary<string, IGetter>();
                getters.Add(t, propDict);
            }

            if (propDict.ContainsKey(propString))
            {
                result = propDict[propString];
            }
            else
            {
                result = propertyAccessor.GetGetter(t, propString);
                propDict[propString] = result;
            }

            return result;
        }

        protected ISetter GetSetter(System.Type t, string propString)
        {
            int pos = propString.IndexOf('.');
            IGetter tempGet;

            if (pos > -1)
            {
                tempGet = GetGetter(t, propString.Substring(0, pos));
                // Only the final segment is looked up as a setter; the earlier segments resolve as
                // getters.
                return GetSetter(tempGet.ReturnType, propString.Substring(pos + 1));
            }

            ISetter result = null;
            Dictionary<string, ISetter> nhtPropDict;

            if (setters.ContainsKey(t))
            {
                nhtPropDict = setters[t];
            }
            else
            {
                nhtPropDict = new Dictionary<string, ISetter>();
                setters.Add(t, nhtPropDict);
            }

            if (nhtPropDict.ContainsKey(propString))
            {
                result = nhtPropDict[propString];
            }
            else
            {
                result = propertyAccessor.GetSetter(t, propString);
                // Add is safe because the key was just checked missing.
                nhtPropDict.Add(propString, result);
            }
            return result;
        }

        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            // Renders nothing at run time; the text appears only in the designer.
            if (DesignMode)
            {
                output.Write("<div>");
                output.Write("TwoWayBinder ID=" + ID);
                output.Write("</div>");
            }
        }

        private object _DataSource;
        private string _ContainerId;
        private System.Web.UI.Control _Container;
    }
}
