// Stand-in for the report engine's data layer (registry of connection types and functions), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using FastReport.Data;
using FastReport.Data.JsonConnection;

namespace FastReport.Utils
{
    /// A registry node: an optional registered type and the nodes under it.
    public class BaseObjectInfo<T> where T : BaseObjectInfo<T>
    {
        private readonly List<T> items = new List<T>();

        public string Name { get; set; }

        public List<T> Items
        {
            get { return items; }
        }

        /// Adds every node under this one (recursively) to list.
        public void EnumItems(ICollection<T> list)
        {
            foreach (T item in items)
            {
                list.Add(item);
                item.EnumItems(list);
            }
        }
    }

    public class DataConnectionInfo : BaseObjectInfo<DataConnectionInfo>
    {
        /// The connection class; null for a group.
        public Type Object { get; set; }
    }

    public class FunctionInfo : BaseObjectInfo<FunctionInfo>
    {
        /// The function; null for a category.
        public MethodInfo Function { get; set; }
    }

    public static class RegisteredObjects
    {
        private static DataConnectionInfo dataConnections;
        private static FunctionInfo functions;

        /// One group holding the connection types.
        public static DataConnectionInfo DataConnections
        {
            get
            {
                // This stub lists only these four connection types in one fixed group; the
                // engine's registry holds whatever connection types the engine and its plugins
                // register.
                if (dataConnections == null)
                {
                    DataConnectionInfo group = new DataConnectionInfo { Name = "Connections" };
                    foreach (Type type in new Type[] { typeof(MySqlDataConnection), typeof(OracleDataConnection), typeof(JsonDataConnection), typeof(JsonDataSourceConnection) })
                        group.Items.Add(new DataConnectionInfo { Name = type.Name, Object = type });
                    DataConnectionInfo root = new DataConnectionInfo();
                    root.Items.Add(group);
                    dataConnections = root;
                }
                return dataConnections;
            }
        }

        /// Function categories with the functions an expression can call.
        public static FunctionInfo Functions
        {
            get
            {
                // This stub offers only a few methods of the standard Math, String, Convert and
                // DateTime types; the engine registers its own standard function library, which
                // has more categories and functions.
                if (functions == null)
                {
                    FunctionInfo root = new FunctionInfo();
                    root.Items.Add(Category("Math",
                        typeof(Math).GetMethod("Abs", new Type[] { typeof(double) }),
                        typeof(Math).GetMethod("Round", new Type[] { typeof(double), typeof(int) }),
                        typeof(Math).GetMethod("Max", new Type[] { typeof(double), typeof(double) }),
                        typeof(Math).GetMethod("Min", new Type[] { typeof(double), typeof(double) }),
                        typeof(Math).GetMethod("Sqrt", new Type[] { typeof(double) })));
                    root.Items.Add(Category("Text",
                        typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }),
                        typeof(string).GetMethod("IsNullOrEmpty", new Type[] { typeof(string) }),
                        typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object) })));
                    root.Items.Add(Category("Conversion",
                        typeof(Convert).GetMethod("ToString", new Type[] { typeof(object) }),
                        typeof(Convert).GetMethod("ToInt32", new Type[] { typeof(object) }),
                        typeof(Convert).GetMethod("ToDouble", new Type[] { typeof(object) }),
                        typeof(Convert).GetMethod("ToDateTime", new Type[] { typeof(object) })));
                    root.Items.Add(Category("DateTime",
                        typeof(DateTime).GetMethod("DaysInMonth", new Type[] { typeof(int), typeof(int) }),
                        typeof(DateTime).GetMethod("IsLeapYear", new Type[] { typeof(int) })));
                    functions = root;
                }
                return functions;
            }
        }

        private static FunctionInfo Category(string name, params MethodInfo[] methods)
        {
            FunctionInfo category = new FunctionInfo { Name = name };
            foreach (MethodInfo m in methods)
                category.Items.Add(new FunctionInfo { Name = m.Name, Function = m });
            return category;
        }
    }
}
