// Stand-in for the FlatRedBall engine: CsvFileManager, which reads a CSV file into a list of objects.
//
// The format of the game's data files (content/...csv):
// - RFC 4180: cells are separated by CsvFileManager.Delimiter (a comma unless changed); a cell in
//   double quotes may hold the delimiter, line breaks and doubled quotes (""). UTF-8, with \n or
//   \r\n line ends.
// - The first row names, column by column, the members (public fields or settable properties) of
//   the row type. Anything from a '(' on is ignored, so "Name (string, required)" names Name. A
//   column with an empty header is skipped; a header naming no member is an error.
// - Each later row whose first cell is not empty is one object, made with the type's parameterless
//   constructor and added to the list in file order. A row whose cells are all empty is skipped.
// - An empty cell leaves the member as the constructor left it (null for a string); a quoted empty
//   cell ("") gives the empty string.
// - A member of type List<T> takes one item from each cell of its column: the cell on the object's
//   row, then the cells of the following rows whose first cell is empty (up to the next object).
//   An empty cell adds no item, so a place in a list is kept with a value (NONE, 0, false, "").
//   In those following rows the cells of other columns are ignored.
// - Values: strings as written; numbers in the invariant culture (1.5, -3); bools as true/false;
//   enums by member name, any case (flags as "A, B").
// - Any other type (Vector2, Color, Rectangle, ShakeVariables, SpawnPattern, CreepAbility, ...) is
//   written as member assignments in parentheses: (X = 1, Y = 2.5), (R = 171, G = 234, B = 255,
//   A = 255). The name of a subclass may stand before the parentheses, optionally after "new", and
//   that class is made instead (an abstract type needs it): Poison(Amount = 5, Duration = 3).
//   Inside the parentheses a value may be in double quotes (then it may hold commas, brackets and
//   parentheses, but no quote), a nested object in parentheses, and a list in square brackets:
//   (Enemies = [SlugWhite, CrocRed], Frequency = 4, Time = 30). Members not named keep their
//   constructor values. Since such a cell holds commas, it is quoted in the file.
// A relative path is taken from the program's folder; a file that does not exist adds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace FlatRedBall.IO.Csv
{
    public static class CsvFileManager
    {
        static readonly Dictionary<(Type, string), Type> mSubtypes = new Dictionary<(Type, string), Type>();

        public static char Delimiter { get; set; } = ',';

        public static void CsvDeserializeList(Type typeOfElement, string fileName, IList listToPopulate)
        {
            string path = FileManager.MakeAbsolute(fileName);
            if (!File.Exists(path)) return;
            var rows = ReadRows(File.ReadAllText(path), Delimiter);
            if (rows.Count == 0) return;

            var columns = new Member[rows[0].Count];
            for (int c = 0; c < columns.Length; c++)
            {
                string header = rows[0][c].Text;
                int parenthesis = header.IndexOf('(');
                string name = (parenthesis < 0 ? header : header.Substring(0, parenthesis)).Trim();
                if (name.Length == 0) continue;
                columns[c] = Member.Find(typeOfElement, name)
                    ?? throw new FormatException(fileName + ": column \"" + name + "\" names no member of " + typeOfElement.Name);
            }

            object current = null;
            for (int r = 1; r < rows.Count; r++)
            {
                var row = rows[r];
                if (row.All(cell => cell.IsEmpty)) continue;
                bool continuation = row[0].IsEmpty;
                if (!continuation)
                {
                    current = Activator.CreateInstance(typeOfElement);
                    listToPopulate.Add(current);
                }
                else if (current == null)
                {
                    throw new FormatException(fileName + ": record " + r + " has an empty first cell and no object before it");
                }

                for (int c = 0; c < columns.Length && c < row.Count; c++)
                {
                    var member = columns[c];
                    if (member == null || row[c].IsEmpty || (continuation && member.ElementType == null)) continue;
                    try
                    {
                        if (member.ElementType != null)
                        {
                            member.GetOrCreateList(current).Add(Parse(row[c].Text, member.ElementType, false));
                        }
                        else
                        {
                            member.Set(current, Parse(row[c].Text, member.Type, false));
                        }
                    }
                    catch (Exception exception)
                    {
                        throw new FormatException(fileName + ": record " + r + ", column " + member.Name + ": cannot read \"" + row[c].Text + "\": " + exception.Message, exception);
                    }
                }
            }
        }

        /// <summary>A value of the given type from its text; nested values (inside parentheses) may be quoted.</summary>
        static object Parse(string text, Type type, bool nested)
        {
            if (type == typeof(string))
            {
                return nested ? Unquote(text.Trim()) : text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, Unquote(text.Trim()), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return Convert.ChangeType(Unquote(text.Trim()), type, CultureInfo.InvariantCulture);
            }
            if (nested && Member.ListElementType(type) is Type elementType)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in ListItems(text)) list.Add(Parse(item, elementType, true));
                return list;
            }
            return ParseObject(text, type);
        }

        /// <summary>"[a, b]" gives a and b; text without brackets is one item.</summary>
        static IEnumerable<string> ListItems(string text)
        {
            string trimmed = text.Trim();
            if (!(trimmed.StartsWith("[") && trimmed.EndsWith("]"))) return new[] { trimmed };
            return SplitTopLevel(trimmed.Substring(1, trimmed.Length - 2)).Where(item => item.Trim().Length > 0);
        }

        /// <summary>"[Type](Member = value, ...)", optionally after "new".</summary>
        static object ParseObject(string text, Type type)
        {
            string trimmed = text.Trim();
            if (trimmed.StartsWith("new ")) trimmed = trimmed.Substring(4).TrimStart();
            int open = trimmed.IndexOf('(');
            if (open < 0 || !trimmed.EndsWith(")"))
            {
                throw new FormatException("\"" + text + "\" is not of the form (Member = value, ...) for " + type.Name);
            }
            string typeName = trimmed.Substring(0, open).Trim();
            Type actualType = typeName.Length == 0 ? type : FindSubtype(type, typeName);
            object result = Activator.CreateInstance(actualType);

            foreach (var assignment in SplitTopLevel(trimmed.Substring(open + 1, trimmed.Length - open - 2)))
            {
                if (assignment.Trim().Length == 0) continue;
                int equals = assignment.IndexOf('=');
                if (equals < 0) throw new FormatException("\"" + assignment.Trim() + "\" is not of the form Member = value");
                string name = assignment.Substring(0, equals).Trim();
                string value = assignment.Substring(equals + 1);
                var member = Member.Find(actualType, name)
                    ?? throw new FormatException(name + " is no member of " + actualType.Name);
                if (member.ElementType != null)
                {
                    var list = member.GetOrCreateList(result);
                    foreach (var item in ListItems(value)) list.Add(Parse(item, member.ElementType, true));
                }
                else
                {
                    member.Set(result, Parse(value, member.Type, true));
                }
            }
            return result;
        }

        static Type FindSubtype(Type baseType, string name)
        {
            if (!mSubtypes.TryGetValue((baseType, name), out var found))
            {
                bool Fits(Type candidate) => (candidate.Name == name || candidate.FullName == name) && baseType.IsAssignableFrom(candidate) && !candidate.IsAbstract;
                found = baseType.Assembly.GetTypes().FirstOrDefault(Fits)
                    ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(SafeTypes).FirstOrDefault(Fits)
                    ?? throw new FormatException(name + " is no kind of " + baseType.Name);
                mSubtypes[(baseType, name)] = found;
            }
            return found;
        }

        static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }

        static string Unquote(string text)
        {
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        /// <summary>Splits at the commas that are outside quotes, parentheses and brackets.</summary>
        static List<string> SplitTopLevel(string text)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool inQuotes = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"') inQuotes = !inQuotes;
                else if (inQuotes) continue;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == ',' && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        readonly struct Cell
        {
            public Cell(string text, bool quoted)
            {
                Text = text;
                Quoted = quoted;
            }

            public string Text { get; }
            public bool Quoted { get; }
            public bool IsEmpty => Text.Length == 0 && !Quoted;
        }

        static List<List<Cell>> ReadRows(string text, char delimiter)
        {
            var rows = new List<List<Cell>>();
            var row = new List<Cell>();
            var cell = new StringBuilder();
            bool quoted = false, inQuotes = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (inQuotes)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else inQuotes = false;
                }
                else if (c == '"' && cell.Length == 0 && !quoted)
                {
                    inQuotes = quoted = true;
                }
                else if (c == delimiter || c == '\r' || c == '\n')
                {
                    row.Add(new Cell(cell.ToString(), quoted));
                    cell.Clear();
                    quoted = false;
                    if (c != delimiter)
                    {
                        if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                        rows.Add(row);
                        row = new List<Cell>();
                    }
                }
                else
                {
                    cell.Append(c);
                }
            }
            if (cell.Length > 0 || quoted || row.Count > 0)
            {
                row.Add(new Cell(cell.ToString(), quoted));
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>A public field or property of a row type, as the CSV reader sets it.</summary>
        sealed class Member
        {
            readonly FieldInfo mField;
            readonly PropertyInfo mProperty;

            Member(FieldInfo field, PropertyInfo property)
            {
                mField = field;
                mProperty = property;
                Type = field?.FieldType ?? property.PropertyType;
                ElementType = ListElementType(Type);
            }

            public string Name => mField?.Name ?? mProperty.Name;
            public Type Type { get; }

            /// <summary>The item type when the member is a List&lt;T&gt;, otherwise null.</summary>
            public Type ElementType { get; }

            public static Member Find(Type type, string name)
            {
                var field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
                if (field != null && !field.IsInitOnly) return new Member(field, null);
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && (property.CanWrite || (property.CanRead && ListElementType(property.PropertyType) != null)))
                {
                    return new Member(null, property);
                }
                return null;
            }

            public static Type ListElementType(Type type)
            {
                return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            }

            public void Set(object target, object value)
            {
                if (mField != null) mField.SetValue(target, value);
                else mProperty.SetValue(target, value);
            }

            public IList GetOrCreateList(object target)
            {
                var list = (IList)(mField != null ? mField.GetValue(target) : mProperty.GetValue(target));
                if (list == null)
                {
                    list = (IList)Activator.CreateInstance(Type);
                    Set(target, list);
                }
                return list;
            }
        }
    }
}
