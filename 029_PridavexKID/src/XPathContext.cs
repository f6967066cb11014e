/*
 * Supplies the context for compiled filter XPath: it carries the namespace prefixes to resolve and
 * maps each function name in the XPath to a public method of this class through reflection.
 * Function wraps the found method for the XPath engine. It reports argument and return types from
 * the method signature and converts each argument before invoking the method. matches is the
 * function defined here, a case-insensitive substring test over a node-set. Variables and document
 * ordering are not supported and throw when the engine asks for them.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Pridavex.KID {
    // ProcessingContext is available in the XML CLR, and that might seem like a better choice to use
    // for customization. However, there are a number of functions in ProcessingContext that cannot
    // be overridden because they are non-virtual:
    //   .ResolveVariable()
    //   .ResolveFunction()
    //   .CompareDocument()
    //   .PreserveWhitespace()
    // As XsltContext is the base class for ProcessingContext, I decided to override XsltContext
    // instead.
    //
    internal class XPathContext : XsltContext {
			/// <summary>
			/// Copies each prefix from the given manager, skipping xmlns and any prefix this
			/// context already resolves.
			/// </summary>
			public XPathContext(XmlNamespaceManager nsmgr) {
				foreach (string prefix in nsmgr) {
					string ns = nsmgr.LookupNamespace(prefix);

					if (this.LookupNamespace(prefix) == null && !prefix.Equals("xmlns")) {
						this.AddNamespace(prefix, ns);
					}
				}
			}
        /// <summary>
        /// The prefix and argument types are ignored, and the name alone picks a public method of
        /// XPathContext, so k:matches and matches both resolve to matches. Because Function gets no
        /// instance, only static methods can be invoked. An unknown name throws
        /// NotImplementedException.
        /// </summary>
        public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] ArgTypes) {
            System.Reflection.MethodInfo method = this.GetType().GetMethod(name);
            if (method == null) {
                throw new NotImplementedException(String.Format("There is no method with the name '{0}'", name));
            }
            else {
                return new Function(method);
            }
        }
        /// <summary>
        /// Any $variable in a filter makes evaluation fail here.
        /// </summary>
        public override IXsltContextVariable ResolveVariable(string prefix, string name) {
            throw new Exception("The method or operation is not implemented.");
        }
        public override int CompareDocument(string baseUri, string nextbaseUri) {
            throw new Exception("The method or operation is not implemented.");
        }
        public override bool PreserveWhitespace(XPathNavigator node) {
            return false;
        }
        public override bool Whitespace {
            get {
                return false;
            }
        }
        /// <summary>
        /// Returns true at the first node whose string value contains the cleaned text, and false
        /// when no node does or the set is empty. Text made only of % becomes empty, which IndexOf
        /// finds in every node, so it matches whenever the set has a node.
        /// </summary>
        public static bool matches(XPathNodeIterator iterator, string text) {
            // The % is needed for Transact SQL LIKE statement only; XPath used .Contains()
            // so we throw it away here for compatibility.
            text = text.Replace("%", String.Empty);

            while (iterator.MoveNext()) {
                // .Matches() is case-sensitive. We choose instead to perform case-insensitive comparison.
                // (e.g. a device name of "HOST76" for purposes of filtering should match against
                // "host" successfully.)
                if (iterator.Current.Value.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Adapter that lets the XPath engine call a reflected method. The instance stays null
        /// unless the second constructor is used, which suits a static method.
        /// </summary>
        public class Function : IXsltContextFunction {
            private object instance;
            private System.Reflection.MethodInfo method;
            private System.Reflection.ParameterInfo[] parameters;

            public Function(System.Reflection.MethodInfo method) {
                this.method = method;
                this.parameters = method.GetParameters();
            }
            public Function(System.Reflection.MethodInfo method, Object instance) : this(method) {
                this.instance = instance;
            }
            /// <summary>
            /// Types outside this list map to Error, and an XPathNavigator parameter is reported as
            /// a string.
            /// </summary>
            internal static XPathResultType MapType(Type type) {
                XPathResultType xtype;

                if (type == typeof(string)) {
                    xtype = XPathResultType.String;
                } else if (type == typeof(int) || type == typeof(decimal) || type == typeof(double)) {
                    xtype = XPathResultType.Number;
                } else if (type == typeof(bool)) {
                    xtype = XPathResultType.Boolean;
                } else if (type == typeof(XPathNodeIterator)) {
                    xtype = XPathResultType.NodeSet;
                } else if (type == typeof(XPathNavigator)) {
                    xtype = XPathResultType.String;
                } else {
                    xtype = XPathResultType.Error;
                }
                return xtype;
            }
            public XPathResultType[] ArgTypes {
                get {
                    if (parameters == null) {
                        return new XPathResultType[0];
                    }
                    XPathResultType[] types = new XPathResultType[parameters.Length];

                    for (int i = 0; i < parameters.Length; i++) {
                        types[i] = MapType(parameters[i].ParameterType);
                    }
                    return types;
                }
            }
            /// <summary>
            /// Converts each XPath argument to its parameter type. Matching types and subclasses
            /// pass through, which lets node-sets arrive as a concrete iterator derived from
            /// XPathNodeIterator. Strings are parsed into int, decimal or bool, and other values go
            /// through ToString or Convert. XPath numbers arrive as double, so an int parameter
            /// gets Convert.ToInt32, which rounds 2.5 to 2. The loop indexes args by parameter
            /// count, which Minargs and Maxargs make the required argument count.
            /// </summary>
            public Object Invoke(XsltContext xsltContext, Object[] args, XPathNavigator docContext) {
                Object[] convert;

                if (args == null) {
                    convert = null;
                } else {
                    convert = new Object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++) {
                        if (args[i] == null) {
                            convert[i] = null;
                            continue;
                        }
                        else {
                            Type atype = args[i].GetType();
                            Type vtype = parameters[i].ParameterType;

                            if (atype == vtype) {
                                convert[i] = args[i];
                            } else if (atype.IsSubclassOf(vtype)) {
                                convert[i] = args[i];
                            } else if (atype == typeof(string)) {
                                string value = (string)args[i];
                                if (vtype == typeof(int)) {
                                    convert[i] = int.Parse(value);
                                } else if (vtype == typeof(decimal)) {
                                    convert[i] = decimal.Parse(value);
                                } else if (vtype == typeof(bool)) {
                                    convert[i] = bool.Parse(value);
                                } else {
                                    throw new NotSupportedException(String.Format("Cannot convert from string to '{0}'", vtype.Name));
                                }
                            } else if (vtype == typeof(string)) {
                                convert[i] = args[i].ToString();
                            } else if (vtype == typeof(int)) {
                                convert[i] = Convert.ToInt32(args[i]);
                            } else if (vtype == typeof(decimal)) {
                                convert[i] = Convert.ToDecimal(args[i]);
                            } else if (vtype == typeof(double)) {
                                convert[i] = Convert.ToDouble(args[i]);
                            } else {
                                throw new NotSupportedException(String.Format("Cannot convert from '{0}' to '{1}'", atype.Name, vtype.Name));
                            }
                        }
                    }
                }
                return method.Invoke(instance, convert);
            }

            public int Maxargs {
                get {
                    if (parameters == null) {
                        return 0;
                    } else {
                        return parameters.Length;
                    }
                }
            }
            /// <summary>
            /// Equal to Maxargs, so every parameter of the method must be passed.
            /// </summary>
            public int Minargs {
                get {
                    // XPathContext.[Min|Max]args are probably label misnomers, these 
                    // should probably be DefaultArgs and MaxArgs instead.
                    // Don't know is the minimum number of arguments needed is configurable.
                    if (parameters == null) {
                        return 0;
                    } else {
                        return parameters.Length;
                    }
                }
            }
            /// <summary>
            /// Taken from the method's return type, so matches reports Boolean.
            /// </summary>
            public XPathResultType ReturnType {
                get {
                    return MapType(method.ReturnType);
                }
            }
        }
    }
}
