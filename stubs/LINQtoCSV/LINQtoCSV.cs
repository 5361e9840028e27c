// Stand-in for the LINQtoCSV library (namespace LINQtoCSV), which no package registry here serves.
// It has only the members the SmartServer library calls: the [CsvColumn] attribute, the file
// description, CsvContext.Read<T> and LINQtoCSVException. Reading follows the library's rules:
// without a header line the fields map to the [CsvColumn] members in FieldIndex order, with one
// they map by Name; double-quoted fields may hold separators, quotes ("") and line breaks;
// unquoted fields are trimmed; an empty field is null (an error where CanBeNull is false).

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class CsvColumnAttribute : Attribute
    {
        public string Name { get; set; }
        public int FieldIndex { get; set; } = int.MaxValue;
        public bool CanBeNull { get; set; } = true;
    }

    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
        public bool EnforceCsvColumnAttribute { get; set; }
    }

    /// <summary>
    /// Every error raised in this stub is this base class itself, whereas the library throws named
    /// subclasses of it, such as NameNotInTypeException, TooManyDataFieldsException,
    /// MissingRequiredFieldException and WrongDataFormatException.
    /// </summary>
    public class LINQtoCSVException : Exception
    {
        public LINQtoCSVException(string message) : base(message) { }
        public LINQtoCSVException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class CsvContext
    {
        class Column
        {
            public MemberInfo Member;
            public string Name;
            public int FieldIndex;
            public bool CanBeNull;

            public Type Type
            {
                get { return Member is PropertyInfo p ? p.PropertyType : ((FieldInfo)Member).FieldType; }
            }

            public void SetValue(object target, object value)
            {
                if (Member is PropertyInfo p) p.SetValue(target, value, null);
                else ((FieldInfo)Member).SetValue(target, value);
            }
        }

        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : class, new()
        {
            List<Column> columns = GetColumns(typeof(T), fileDescription.EnforceCsvColumnAttribute);

            using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8, true))
            {
                int lineNumber = 0;
                List<Column> order = null;

                while (true)
                {
                    int recordLine = lineNumber + 1;
                    List<string> fields = ReadRecord(reader, fileDescription.SeparatorChar, ref lineNumber);
                    if (fields == null)
                        yield break;
                    if (fields.Count == 1 && fields[0] == null)
                        continue; // empty line

                    if (order == null)
                    {
                        if (fileDescription.FirstLineHasColumnNames)
                        {
                            order = new List<Column>();
                            foreach (string header in fields)
                            {
                                Column column = columns.FirstOrDefault(c => c.Name == header);
                                if (column == null)
                                    throw new LINQtoCSVException(string.Format("Line {0}: column name \"{1}\" in file {2} has no member in type {3}", recordLine, header, fileName, typeof(T).Name));
                                order.Add(column);
                            }
                            continue;
                        }
                        order = columns;
                    }

                    if (fields.Count > order.Count)
                        throw new LINQtoCSVException(string.Format("Line {0} in file {1} has {2} fields, type {3} has {4} columns", recordLine, fileName, fields.Count, typeof(T).Name, order.Count));

                    T item = new T();
                    for (int i = 0; i < order.Count; i++)
                    {
                        Column column = order[i];
                        string text = i < fields.Count ? fields[i] : null;
                        if (text == null)
                        {
                            if (!column.CanBeNull)
                                throw new LINQtoCSVException(string.Format("Line {0} in file {1}: required field \"{2}\" is missing", recordLine, fileName, column.Name));
                            continue;
                        }
                        column.SetValue(item, Convert(text, column, recordLine, fileName));
                    }
                    yield return item;
                }
            }
        }

        static List<Column> GetColumns(Type type, bool enforceCsvColumnAttribute)
        {
            List<Column> columns = new List<Column>();
            foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!(member is FieldInfo) && !(member is PropertyInfo p && p.CanWrite && p.GetIndexParameters().Length == 0))
                    continue;

                CsvColumnAttribute attribute = (CsvColumnAttribute)Attribute.GetCustomAttribute(member, typeof(CsvColumnAttribute));
                if (attribute == null && enforceCsvColumnAttribute)
                    continue;

                columns.Add(new Column
                {
                    Member = member,
                    Name = attribute?.Name ?? member.Name,
                    FieldIndex = attribute?.FieldIndex ?? int.MaxValue,
                    CanBeNull = attribute?.CanBeNull ?? true
                });
            }
            return columns.OrderBy(c => c.FieldIndex).ToList(); // stable: ties keep declaration order
        }

        static object Convert(string text, Column column, int lineNumber, string fileName)
        {
            Type type = Nullable.GetUnderlyingType(column.Type) ?? column.Type;
            if (type == typeof(string))
                return text;
            try
            {
                // This stub always parses with the invariant culture. The library parses with the
                // culture named by the file description's FileCultureName, which is the current
                // culture by default, and applies the NumberStyle set on CsvColumn.
                return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
            }
            catch (Exception e)
            {
                throw new LINQtoCSVException(string.Format("Line {0} in file {1}: value \"{2}\" of field \"{3}\" is not a {4}", lineNumber, fileName, text, column.Name, type.Name), e);
            }
        }

        // One record, which may span lines inside quotes; null at the end of the file. An empty
        // or whitespace-only unquoted field is null.
        static List<string> ReadRecord(TextReader reader, char separator, ref int lineNumber)
        {
            string line = reader.ReadLine();
            if (line == null)
                return null;
            lineNumber++;

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false, inQuotes = false, closed = false;
            int i = 0;
            while (true)
            {
                if (i == line.Length)
                {
                    if (inQuotes)
                    {
                        line = reader.ReadLine();
                        if (line == null)
                            throw new LINQtoCSVException(string.Format("Line {0}: quoted field not closed before the end of the file", lineNumber));
                        lineNumber++;
                        field.Append(Environment.NewLine);
                        i = 0;
                        continue;
                    }
                    fields.Add(FieldValue(field, quoted));
                    return fields;
                }

                char c = line[i++];
                if (inQuotes)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i < line.Length && line[i] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = false;
                        closed = true;
                    }
                }
                else if (c == separator)
                {
                    fields.Add(FieldValue(field, quoted));
                    field.Clear();
                    quoted = closed = false;
                }
                else if (closed)
                {
                    // text between a closing quote and the separator is dropped
                }
                else if (c == '"' && field.ToString().Trim().Length == 0)
                {
                    field.Clear();
                    quoted = inQuotes = true;
                }
                else
                    field.Append(c);
            }
        }

        static string FieldValue(StringBuilder field, bool quoted)
        {
            if (quoted)
                return field.ToString();
            string value = field.ToString().Trim();
            return value.Length == 0 ? null : value;
        }
    }
}
