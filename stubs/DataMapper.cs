/*
 * Stand-in for the iBATIS.NET DataMapper, which no registry serves: Mapper.Instance() and the
 * ISqlMapper members that the DAOs call. It reads SqlMap.config (the connection string and the
 * sqlMap files) and runs the mapped statements on PostgreSQL through Npgsql. #name# is sent as
 * a command parameter (a dictionary key, a property, or the parameter object itself), and
 * <iterate property="x"> repeats its text for each item of x, where #x[]# is that item.
 * resultClass: Hashtable (column -> value), ArrayList (the row's values), a scalar type, or a
 * class whose properties take the columns (ignoring case and underscores).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Npgsql;

namespace IBatisNet.DataMapper
{
    public interface ISqlMapper
    {
        object QueryForObject(string statementName, object parameterObject);
        T QueryForObject<T>(string statementName, object parameterObject);
        IList<T> QueryForList<T>(string statementName, object parameterObject);
        object Insert(string statementName, object parameterObject);
        int Update(string statementName, object parameterObject);
        int Delete(string statementName, object parameterObject);
    }

    public class Mapper : ISqlMapper
    {
        private static readonly Mapper instance = new Mapper();
        private readonly Lazy<Dictionary<string, XmlElement>> statements;
        private string connectionString;

        public static ISqlMapper Instance()
        {
            return instance;
        }

        private Mapper()
        {
            statements = new Lazy<Dictionary<string, XmlElement>>(Load);
        }

        private Dictionary<string, XmlElement> Load()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(root, "SqlMap.config"));
            connectionString = config.SelectSingleNode("//*[local-name()='dataSource']/@connectionString").Value;
            Dictionary<string, XmlElement> result = new Dictionary<string, XmlElement>();
            foreach (XmlAttribute resource in config.SelectNodes("//*[local-name()='sqlMap']/@resource"))
            {
                XmlDocument map = new XmlDocument();
                map.Load(Path.Combine(root, resource.Value));
                string ns = map.DocumentElement.GetAttribute("namespace");
                foreach (XmlElement statement in map.SelectNodes("//*[@id]"))
                {
                    // Statements are always keyed by namespace plus id, so calls must use the
                    // qualified name. The real iBATIS.NET does this only when
                    // useStatementNamespaces is on.
                    result[ns + "." + statement.GetAttribute("id")] = statement;
                }
            }
            return result;
        }

        public object QueryForObject(string statementName, object parameterObject)
        {
            return Query(statementName, parameterObject).FirstOrDefault();
        }

        public T QueryForObject<T>(string statementName, object parameterObject)
        {
            return (T)QueryForObject(statementName, parameterObject);
        }

        public IList<T> QueryForList<T>(string statementName, object parameterObject)
        {
            return Query(statementName, parameterObject).Cast<T>().ToList();
        }

        public object Insert(string statementName, object parameterObject)
        {
            // Insert returns the affected row count here, whereas the real Insert returns the key
            // made by a selectKey element, or null when there is none.
            return Execute(statementName, parameterObject);
        }

        public int Update(string statementName, object parameterObject)
        {
            return Execute(statementName, parameterObject);
        }

        public int Delete(string statementName, object parameterObject)
        {
            return Execute(statementName, parameterObject);
        }

        private int Execute(string statementName, object parameterObject)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlCommand command = Prepare(connection, statementName, parameterObject))
            {
                return command.ExecuteNonQuery();
            }
        }

        private List<object> Query(string statementName, object parameterObject)
        {
            List<object> rows = new List<object>();
            using (NpgsqlConnection connection = Open())
            using (NpgsqlCommand command = Prepare(connection, statementName, parameterObject))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                string resultClass = statements.Value[statementName].GetAttribute("resultClass");
                Lazy<Type> modelClass = new Lazy<Type>(() => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(resultClass)).First(t => t != null));
                while (reader.Read())
                {
                    rows.Add(MapRow(reader, resultClass, modelClass));
                }
            }
            return rows;
        }

        private static object MapRow(NpgsqlDataReader reader, string resultClass, Lazy<Type> modelClass)
        {
            // Only resultClass is read, with four built-in names. A resultMap attribute and
            // typeAlias names are not handled, unlike in the real mapper.
            switch (resultClass.ToLowerInvariant())
            {
                case "hashtable":
                    Hashtable table = new Hashtable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table[reader.GetName(i)] = reader.GetValue(i);
                    }
                    return table;
                case "arraylist":
                    ArrayList list = new ArrayList();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        list.Add(reader.GetValue(i));
                    }
                    return list;
                case "string":
                    return reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0));
                case "int":
                    return Convert.ToInt32(reader.GetValue(0));
            }
            Type type = modelClass.Value;
            object result = Activator.CreateInstance(type);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var property = type.GetProperties().FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i).Replace("_", ""), StringComparison.OrdinalIgnoreCase));
                if (property != null && !reader.IsDBNull(i))
                {
                    Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = reader.GetValue(i);
                    property.SetValue(result, target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target));
                }
            }
            return result;
        }

        private NpgsqlConnection Open()
        {
            Dictionary<string, XmlElement> loaded = statements.Value; // loading the maps reads the connection string
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        private NpgsqlCommand Prepare(NpgsqlConnection connection, string statementName, object parameterObject)
        {
            XmlElement statement;
            if (!statements.Value.TryGetValue(statementName, out statement))
            {
                throw new ArgumentException("No mapped statement named " + statementName);
            }
            StringBuilder sql = new StringBuilder();
            foreach (XmlNode node in statement.ChildNodes)
            {
                // Only iterate is expanded, and its conjunction, open and close attributes are
                // ignored. The text inside any other dynamic element, such as isNotNull, is always
                // appended, where the real mapper tests that element's condition first.
                if (node.Name == "iterate")
                {
                    string property = ((XmlElement)node).GetAttribute("property");
                    IList items = (IList)Resolve(parameterObject, property);
                    for (int i = 0; i < items.Count; i++)
                    {
                        sql.Append(node.InnerText.Replace("#" + property + "[]#", "#" + property + "[" + i + "]#"));
                    }
                }
                else
                {
                    sql.Append(node.InnerText);
                }
            }
            NpgsqlCommand command = new NpgsqlCommand { Connection = connection };
            // Only #name# becomes a command parameter; $name$ text is left as written, where the
            // real mapper pastes the value into the SQL.
            command.CommandText = Regex.Replace(sql.ToString(), @"#([\w\[\]]+)#", match =>
            {
                string name = "p" + command.Parameters.Count;
                command.Parameters.AddWithValue(name, Resolve(parameterObject, match.Groups[1].Value) ?? DBNull.Value);
                return "@" + name;
            });
            return command;
        }

        private static object Resolve(object parameterObject, string name)
        {
            Match indexed = Regex.Match(name, @"^(\w+)\[(\d+)\]$");
            if (indexed.Success)
            {
                return ((IList)Resolve(parameterObject, indexed.Groups[1].Value))[int.Parse(indexed.Groups[2].Value)];
            }
            IDictionary dictionary = parameterObject as IDictionary;
            if (dictionary != null)
            {
                return dictionary.Contains(name) ? dictionary[name] : null;
            }
            var property = parameterObject == null ? null : parameterObject.GetType().GetProperty(name);
            return property == null ? parameterObject : property.GetValue(parameterObject);
        }
    }
}
