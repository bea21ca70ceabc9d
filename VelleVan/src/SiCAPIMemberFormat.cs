/*
 * Turns an object into readable text: each public field and non-indexed property becomes "name =
 * value", separated by a joiner the caller chooses. MemberToString is the entry point, and
 * MemberToStringInternal walks the members while AppendValue formats each value. ListToString
 * recurses into enumerable values, so nested lists produce further, more indented lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections;

namespace VelleVan
{
    /// <summary>
    /// Static-only helper, since the private constructor prevents instances.
    /// </summary>
    public class SiCAPIMemberFormat
    {
        private SiCAPIMemberFormat() { }

        /// <summary>
        /// pre is written before the first member and join before every later one, and post is
        /// appended at the end only if the builder is non-empty. Example: fields a = 1 and b = "x"
        /// with join ", ", pre "" and post " " give "a = 1, b = x ".
        /// </summary>
        private static void MemberToStringInternal(StringBuilder sb, object obj, string join, string pre, string post)
        {
            if (null != obj)
            {
                string name = null;
                object value = null;
                string localHead = pre;
                MemberTypes mtype;

                // GetMembers with no arguments returns public members, static ones included, so
                // public static fields and properties are printed too; the other member kinds are
                // filtered out below.
                MemberInfo[] members = obj.GetType().GetMembers();
                foreach (MemberInfo member in members)
                {
                    mtype = member.MemberType;
                    //check if its property or field.
                    if (MemberTypes.Property.Equals(mtype) || MemberTypes.Field.Equals(mtype))
                    {
                        name = null;
                        value = null;
                        if (MemberTypes.Field.Equals(mtype))
                        {
                            FieldInfo field = (FieldInfo)member;
                            name = field.Name;
                            value = field.GetValue(obj);
                        }
                        else if (MemberTypes.Property.Equals(mtype))
                        {
                            PropertyInfo prop = (PropertyInfo)member;
                            // Indexers are skipped because reading them would need index
                            // arguments.
                            if (prop.GetIndexParameters().Length == 0)
                            {
                                name = prop.Name;
                                value = prop.GetValue(obj,null );
                            }
                        }

                        //append values/properties
                        if (null != name)
                        {
                            if (null != localHead)
                            {
                                sb.Append(localHead);
                            }
                            sb.Append(name);
                            sb.Append(" = ");
                            AppendValue(sb, value);
                            localHead = join;
                            //list item case detection; strings are skipped, otherwise each character would be iterated
                            IEnumerable ienum;
                            if (null != value)
                            {
                                if (value.GetType() != typeof(string))
                                {
                                    ienum = value as IEnumerable;
                                    if (null != ienum)
                                    {
                                        ListToString(sb, name, ienum, join);
                                    } //end item case
                                }
                            }// end nulls & strings: items case
                        } //end name allocated
                    }
                } //end members iterator
                // sb.Length counts everything in the builder, so inside ListToString an item with
                // no printable members still gets post once earlier items have written text.
                if (null != post && sb.Length > 0)
                {
                    sb.Append(post);
                }
            }// null object
        }

        private static void ListToString(StringBuilder sb, string name, IEnumerable ienum, string post)
        {
            if (null != sb && null != ienum)
            {
                int i = 0;
                StringBuilder sbList = new StringBuilder();
                // Items go one tab deeper. With post "\n" and name "L", item 0 starts with "\nL
                // Item 0: \n\t" and its members are joined by "\n\t".
                string join = string.Format("{0}\t", post);
                foreach (object listItem in ienum)
                {
                    MemberToStringInternal(sbList, listItem, join, string.Format("{0}{1} Item {2}: {3}", post, name, i, join), post);
                    ++i;
                }
                // This follows the list's own value text. Two items give " Items: 2 " plus their
                // text, and an empty list gives " Items: 0  ".
                sb.AppendFormat(" Items: {0} {1} ", i, sbList.ToString());
            }
        }

        private static void AppendValue(StringBuilder sb, object value)
        {
            if (null == value)
            {
                sb.Append("<NULL>");
            }
            else
            {
                // Invariant culture keeps numbers the same in every locale, so 1.5 prints as "1.5"
                // and never as "1,5".
                sb.Append(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public static string MemberToString(object obj)
        {
            StringBuilder sb = new StringBuilder();
            // Members go on separate lines, and non-empty output ends with one space.
            MemberToStringInternal(sb, obj, Environment.NewLine, "", " ");
            return sb.ToString();
        }
        public static string MemberToString(object obj, string join)
        {
            StringBuilder sb = new StringBuilder();
            MemberToStringInternal(sb, obj, join, "", " ");
            return sb.ToString();
        }
    } //end class
}
