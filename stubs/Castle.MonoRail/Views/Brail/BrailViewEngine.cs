// Stand-in for Castle MonoRail 2.x's Brail view engine: the Boo compiler it needs is not to be had, so views
// are plain text templates, Views/<name>.brail, holding only these forms:
//   ${name} or ${name.Property.Property}  the PropertyBag value (also siteRoot: the application path)
//   ${for item in name} ... ${end}          the block once per element of a collection
//   ${if name} ... ${end}                   the block when the value is set (not null, false, "" or empty)
// Each layout, Views/layouts/<name>.brail, takes what it wraps as ${ChildOutput}. Names match in any case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Castle.MonoRail.Framework;

namespace Castle.MonoRail.Views.Brail
{
    public class BrailViewEngine
    {
        private static readonly Regex tag = new Regex(@"\$\{\s*([^}]*?)\s*\}", RegexOptions.Compiled);
        private readonly string viewRoot;

        public BrailViewEngine(string viewRoot)
        {
            this.viewRoot = viewRoot;
        }

        public bool HasTemplate(string viewName)
        {
            return FindFile(viewName + ".brail") != null;
        }

        public void Process(string viewName, string[] layoutNames, IDictionary propertyBag, IEngineContext context, TextWriter output)
        {
            var scope = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (DictionaryEntry entry in propertyBag)
                scope[entry.Key] = entry.Value;
            if (context != null && !scope.ContainsKey("siteRoot"))
                scope["siteRoot"] = context.ApplicationPath;

            var content = Render(ReadTemplate(viewName), scope);
            foreach (var layout in (layoutNames ?? new string[0]).Reverse())
            {
                scope["ChildOutput"] = content;
                content = Render(ReadTemplate("layouts/" + layout), scope);
            }
            output.Write(content);
        }

        public string Render(string template, IDictionary values)
        {
            var tokens = new List<string>();
            var last = 0;
            foreach (Match match in tag.Matches(template))
            {
                tokens.Add(template.Substring(last, match.Index - last));
                tokens.Add(match.Groups[1].Value);
                last = match.Index + match.Length;
            }
            tokens.Add(template.Substring(last));

            var output = new StringBuilder();
            var index = 0;
            RenderBlock(tokens, ref index, values, output);
            if (index < tokens.Count)
                throw new FormatException("${end} without ${for} or ${if}");
            return output.ToString();
        }

        // tokens alternate text, tag, text, ...; renders up to the matching ${end} (skipping output when not rendering)
        private void RenderBlock(List<string> tokens, ref int index, IDictionary scope, StringBuilder output, bool rendering = true)
        {
            for (; index < tokens.Count; index++)
            {
                if (index % 2 == 0)
                {
                    if (rendering)
                        output.Append(tokens[index]);
                    continue;
                }
                var expression = tokens[index];
                if (expression == "end")
                    return;
                if (expression.StartsWith("for ", StringComparison.Ordinal))
                {
                    var parts = expression.Substring(4).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length != 3 || parts[1] != "in")
                        throw new FormatException("Expected ${for item in name}: ${" + expression + "}");
                    var start = ++index;
                    var items = rendering ? Evaluate(parts[2], scope) as IEnumerable : null;
                    var any = false;
                    foreach (var item in items ?? new object[0])
                    {
                        var inner = new Hashtable(StringComparer.OrdinalIgnoreCase);
                        foreach (DictionaryEntry entry in scope)
                            inner[entry.Key] = entry.Value;
                        inner[parts[0]] = item;
                        index = start;
                        RenderBlock(tokens, ref index, inner, output);
                        any = true;
                    }
                    if (!any)
                    {
                        index = start;
                        RenderBlock(tokens, ref index, scope, output, false);
                    }
                    EnsureEnd(tokens, index, expression);
                    continue;
                }
                if (expression.StartsWith("if ", StringComparison.Ordinal))
                {
                    index++;
                    RenderBlock(tokens, ref index, scope, output, rendering && IsSet(Evaluate(expression.Substring(3).Trim(), scope)));
                    EnsureEnd(tokens, index, expression);
                    continue;
                }
                if (rendering)
                    output.Append(Convert.ToString(Evaluate(expression, scope)));
            }
        }

        private static void EnsureEnd(List<string> tokens, int index, string expression)
        {
            if (index >= tokens.Count)
                throw new FormatException("${" + expression + "} without ${end}");
        }

        private static object Evaluate(string expression, IDictionary scope)
        {
            var names = expression.Split('.');
            var value = scope[names[0]];
            for (var i = 1; i < names.Length && value != null; i++)
            {
                var dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    value = dictionary[names[i]];
                    continue;
                }
                var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
                var property = value.GetType().GetProperty(names[i], flags);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                var field = value.GetType().GetField(names[i], flags);
                if (field == null)
                    throw new MissingMemberException(value.GetType().FullName, names[i]);
                value = field.GetValue(value);
            }
            return value;
        }

        private static bool IsSet(object value)
        {
            if (value == null || false.Equals(value) || "".Equals(value))
                return false;
            var collection = value as ICollection;
            return collection == null || collection.Count > 0;
        }

        private string ReadTemplate(string viewName)
        {
            var file = FindFile(viewName + ".brail");
            if (file == null)
                throw new FileNotFoundException("No view " + viewName + ".brail under " + viewRoot);
            return File.ReadAllText(file);
        }

        private string FindFile(string relativePath)
        {
            var path = viewRoot;
            foreach (var part in relativePath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Directory.Exists(path))
                    return null;
                path = Directory.GetFileSystemEntries(path)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (path == null)
                    return null;
            }
            return File.Exists(path) ? path : null;
        }
    }
}
