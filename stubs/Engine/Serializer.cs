// Stand-in for the report engine (report file reader/writer, property copying), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace FastReport
{
    /// Writes a Base tree as XML (element = type name, attributes = simple properties, "_Prop"
    /// elements = value objects, other elements = children) and reads it back; copies properties.
    internal static class Serializer
    {
        private const int MaxDepth = 8;
        private static Dictionary<string, Type> typesByName;
        private static readonly Dictionary<Type, PropertyInfo[]> propsByType = new Dictionary<Type, PropertyInfo[]>();

        private class Fixup
        {
            public object Target;
            public PropertyInfo Property;
            public string Name;
        }

        // ---- types ----

        private static Dictionary<string, Type> Types
        {
            get
            {
                if (typesByName == null)
                {
                    Dictionary<string, Type> map = new Dictionary<string, Type>();
                    HashSet<string> ambiguous = new HashSet<string>();
                    Type[] all;
                    try
                    {
                        all = typeof(Base).Assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        all = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in all)
                    {
                        if (!t.IsPublic && !t.IsNestedPublic)
                            continue;
                        map[t.FullName] = t;
                        if (map.ContainsKey(t.Name) && map[t.Name] != t)
                            ambiguous.Add(t.Name);
                        else
                            map[t.Name] = t;
                    }
                    foreach (string name in ambiguous)
                        map.Remove(name);
                    typesByName = map;
                }
                return typesByName;
            }
        }

        private static string TypeName(Type t)
        {
            Type found;
            if (Types.TryGetValue(t.Name, out found) && found == t)
                return t.Name;
            return t.FullName.Replace('+', '.');
        }

        private static Type FindType(string name)
        {
            Type t;
            if (Types.TryGetValue(name, out t))
                return t;
            foreach (Type x in Types.Values)
            {
                if (x.FullName.Replace('+', '.') == name)
                    return x;
            }
            return null;
        }

        private static bool IsSimple(Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
                t = u;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) ||
                t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(Color) ||
                t == typeof(Font) || t == typeof(Point) || t == typeof(PointF) || t == typeof(Size) ||
                t == typeof(SizeF) || t == typeof(System.Windows.Forms.Padding) || t == typeof(ImageFormat);
        }

        private static PropertyInfo[] Props(Type t)
        {
            PropertyInfo[] result;
            if (!propsByType.TryGetValue(t, out result))
            {
                List<PropertyInfo> list = new List<PropertyInfo>();
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!p.CanRead || p.GetIndexParameters().Length != 0 || p.GetGetMethod() == null)
                        continue;
                    DesignerSerializationVisibilityAttribute vis = (DesignerSerializationVisibilityAttribute)
                        Attribute.GetCustomAttribute(p, typeof(DesignerSerializationVisibilityAttribute));
                    if (vis != null && vis.Visibility == DesignerSerializationVisibility.Hidden)
                        continue;
                    // a property hidden by "new" in a derived class: keep the most derived one
                    if (list.Any(x => x.Name == p.Name))
                        continue;
                    list.Add(p);
                }
                result = list.ToArray();
                propsByType[t] = result;
            }
            return result;
        }

        /// A property is restored through its setter (of any access) or, for a get-only
        /// auto-property, through its backing field.
        private static bool CanSet(PropertyInfo p)
        {
            return p.GetSetMethod(true) != null || BackingField(p) != null;
        }

        private static FieldInfo BackingField(PropertyInfo p)
        {
            for (Type t = p.DeclaringType; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField("<" + p.Name + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null)
                    return f;
            }
            return null;
        }

        private static bool IsValueObject(object value)
        {
            if (value == null || value is Base || value is string)
                return false;
            Type t = value.GetType();
            if (!t.IsClass || t.Assembly != typeof(Base).Assembly)
                return false;
            return !HoldsBaseItems(value);
        }

        private static bool HoldsBaseItems(object value)
        {
            if (!(value is IEnumerable))
                return false;
            foreach (Type i in value.GetType().GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>) &&
                    typeof(Base).IsAssignableFrom(i.GetGenericArguments()[0]))
                    return true;
            }
            try
            {
                foreach (object item in (IEnumerable)value)
                {
                    if (item is Base)
                        return true;
                }
            }
            catch
            {
            }
            return false;
        }

        private static object GetValue(PropertyInfo p, object obj)
        {
            try
            {
                return p.GetValue(obj, null);
            }
            catch
            {
                return null;
            }
        }

        private static void SetValue(PropertyInfo p, object obj, object value)
        {
            try
            {
                MethodInfo setter = p.GetSetMethod(true);
                if (setter != null)
                    setter.Invoke(obj, new object[] { value });
                else
                {
                    FieldInfo f = BackingField(p);
                    if (f != null)
                        f.SetValue(obj, value);
                }
            }
            catch
            {
            }
        }

        private static string ToText(object value)
        {
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        private static object FromText(Type t, string text)
        {
            return TypeDescriptor.GetConverter(t).ConvertFromInvariantString(text);
        }

        private static string ImageToText(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new Bitmap(image).Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        private static Image TextToImage(string text)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(text)))
            {
                return new Bitmap(new Bitmap(ms));
            }
        }

        // ---- writing ----

        public static void Save(Base root, string fileName)
        {
            XDocument doc = new XDocument(WriteObject(root));
            doc.Save(fileName);
        }

        public static void Save(Base root, Stream stream)
        {
            XDocument doc = new XDocument(WriteObject(root));
            doc.Save(stream);
        }

        private static XElement WriteObject(Base obj)
        {
            XElement el = new XElement(TypeName(obj.GetType()));
            WriteProps(obj, el, 0);
            foreach (Base child in obj.GetChildObjects().ToArray())
            {
                if (child != null)
                    el.Add(WriteObject(child));
            }
            return el;
        }

        /// <summary>
        /// Every settable simple property is written whatever its value, whereas FastReport's own
        /// writer stores only the properties that differ from those of a newly created object of
        /// the same type.
        /// </summary>
        private static void WriteProps(object obj, XElement el, int depth)
        {
            foreach (PropertyInfo p in Props(obj.GetType()))
            {
                Type type = p.PropertyType;
                if (IsSimple(type) || typeof(Image).IsAssignableFrom(type) || typeof(Base).IsAssignableFrom(type))
                {
                    if (!CanSet(p))
                        continue;
                    object value = GetValue(p, obj);
                    if (value == null)
                        continue;
                    try
                    {
                        if (value is Image)
                            el.SetAttributeValue(p.Name, ImageToText((Image)value));
                        else if (value is Base)
                        {
                            Base b = (Base)value;
                            if (b.Parent != obj && !string.IsNullOrEmpty(b.Name))
                                el.SetAttributeValue(p.Name, b.Name);
                        }
                        else
                            el.SetAttributeValue(p.Name, ToText(value));
                    }
                    catch
                    {
                    }
                }
                else if (depth < MaxDepth)
                {
                    object value = GetValue(p, obj);
                    if (!IsValueObject(value))
                        continue;
                    XElement pe = new XElement("_" + p.Name);
                    if (value.GetType() != type)
                        pe.SetAttributeValue("_t", TypeName(value.GetType()));
                    WriteProps(value, pe, depth + 1);
                    if (value is IEnumerable)
                    {
                        foreach (object item in (IEnumerable)value)
                        {
                            if (item == null)
                                continue;
                            if (IsSimple(item.GetType()))
                                pe.Add(new XElement("_v", new XAttribute("v", ToText(item))));
                            else if (item.GetType().Assembly == typeof(Base).Assembly)
                            {
                                XElement ie = new XElement(TypeName(item.GetType()));
                                WriteProps(item, ie, depth + 1);
                                pe.Add(ie);
                            }
                        }
                    }
                    el.Add(pe);
                }
            }
        }

        /// Copies of the objects as XML text (for the clipboard).
        public static string WriteObjects(IEnumerable<Base> objects)
        {
            XElement root = new XElement("Objects");
            foreach (Base obj in objects)
            {
                if (obj != null)
                    root.Add(WriteObject(obj));
            }
            return root.ToString();
        }

        // ---- reading ----

        /// New, unparented objects read from text made by WriteObjects.
        public static List<Base> ReadObjects(string xml)
        {
            List<Base> result = new List<Base>();
            List<Fixup> fixups = new List<Fixup>();
            foreach (XElement ce in XElement.Parse(xml).Elements())
            {
                Type t = FindType(ce.Name.LocalName);
                if (t == null || !typeof(Base).IsAssignableFrom(t) || t.IsAbstract)
                    continue;
                Base obj = (Base)Activator.CreateInstance(t);
                ReadProps(obj, ce, fixups, 0);
                ReadChildren(obj, ce, fixups);
                result.Add(obj);
            }
            return result;
        }

        public static void Load(Base root, string fileName)
        {
            Load(root, XDocument.Load(fileName));
        }

        public static void Load(Base root, Stream stream)
        {
            Load(root, XDocument.Load(stream));
        }

        private static void Load(Base root, XDocument doc)
        {
            List<Fixup> fixups = new List<Fixup>();
            ReadProps(root, doc.Root, fixups, 0);
            ReadChildren(root, doc.Root, fixups);
            Base[] all = root.AllTreeObjects.ToArray();
            foreach (Fixup f in fixups)
            {
                Base found = all.FirstOrDefault(b => b.Name == f.Name && f.Property.PropertyType.IsInstanceOfType(b));
                if (found != null)
                    SetValue(f.Property, f.Target, found);
            }
        }

        private static void ReadChildren(Base obj, XElement el, List<Fixup> fixups)
        {
            foreach (XElement ce in el.Elements())
            {
                if (ce.Name.LocalName.StartsWith("_"))
                    continue;
                Type t = FindType(ce.Name.LocalName);
                if (t == null || !typeof(Base).IsAssignableFrom(t) || t.IsAbstract)
                    continue;
                Base child;
                try
                {
                    child = (Base)Activator.CreateInstance(t);
                }
                catch
                {
                    continue;
                }
                ReadProps(child, ce, fixups, 0);
                child.Parent = obj;
                ReadChildren(child, ce, fixups);
            }
        }

        private static void ReadProps(object obj, XElement el, List<Fixup> fixups, int depth)
        {
            Type objType = obj.GetType();
            foreach (XAttribute a in el.Attributes())
            {
                if (a.Name.LocalName.Contains('.'))
                {
                    ReadPath(obj, a.Name.LocalName, a.Value);
                    continue;
                }
                PropertyInfo p = Props(objType).FirstOrDefault(x => x.Name == a.Name.LocalName);
                if (p == null || !CanSet(p))
                    continue;
                Type type = p.PropertyType;
                try
                {
                    if (typeof(Base).IsAssignableFrom(type))
                    {
                        if (fixups != null)
                            fixups.Add(new Fixup { Target = obj, Property = p, Name = a.Value });
                    }
                    else if (typeof(Image).IsAssignableFrom(type))
                        SetValue(p, obj, TextToImage(a.Value));
                    else if (IsSimple(type))
                        SetValue(p, obj, FromText(type, a.Value));
                }
                catch
                {
                }
            }
            if (depth >= MaxDepth)
                return;
            foreach (XElement pe in el.Elements())
            {
                if (!pe.Name.LocalName.StartsWith("_") || pe.Name.LocalName == "_v")
                    continue;
                PropertyInfo p = Props(objType).FirstOrDefault(x => x.Name == pe.Name.LocalName.Substring(1));
                if (p == null)
                    continue;
                object value = GetValue(p, obj);
                XAttribute ta = pe.Attribute("_t");
                Type vt = ta != null ? FindType(ta.Value) : p.PropertyType;
                if (vt == null)
                    continue;
                if ((value == null || value.GetType() != vt) && CanSet(p))
                {
                    object created = Create(vt);
                    if (created != null)
                        value = created;
                }
                if (value == null)
                    continue;
                ReadProps(value, pe, fixups, depth + 1);
                ReadItems(value, pe, fixups, depth + 1);
                if (CanSet(p))
                    SetValue(p, obj, value);
            }
        }

        /// A flattened value "Prop.Sub" = text: sets Sub on the value object held by Prop.
        private static void ReadPath(object obj, string path, string text)
        {
            string[] parts = path.Split('.');
            for (int i = 0; i < parts.Length && obj != null; i++)
            {
                PropertyInfo p = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(x => x.Name == parts[i] && x.GetIndexParameters().Length == 0);
                if (p == null)
                    return;
                if (i < parts.Length - 1)
                    obj = GetValue(p, obj);
                else if (IsSimple(p.PropertyType) && CanSet(p))
                {
                    try
                    {
                        SetValue(p, obj, FromText(p.PropertyType, text));
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static object Create(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch
            {
            }
            try
            {
                if (t.IsClass && !t.IsAbstract)
                    return System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
            }
            catch
            {
            }
            return null;
        }

        private static MethodInfo AddMethod(object collection)
        {
            return collection.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1);
        }

        private static void ClearItems(object collection)
        {
            MethodInfo clear = collection.GetType().GetMethod("Clear", Type.EmptyTypes);
            if (clear != null)
                clear.Invoke(collection, null);
        }

        private static void ReadItems(object collection, XElement pe, List<Fixup> fixups, int depth)
        {
            if (!(collection is IEnumerable))
                return;
            MethodInfo add = AddMethod(collection);
            if (add == null)
                return;
            ClearItems(collection);
            Type itemType = add.GetParameters()[0].ParameterType;
            foreach (XElement ie in pe.Elements())
            {
                try
                {
                    if (ie.Name.LocalName == "_v")
                        add.Invoke(collection, new object[] { FromText(itemType, (string)ie.Attribute("v")) });
                    else if (!ie.Name.LocalName.StartsWith("_"))
                    {
                        Type t = FindType(ie.Name.LocalName);
                        object item = t != null ? Create(t) : null;
                        if (item == null || !itemType.IsInstanceOfType(item))
                            continue;
                        ReadProps(item, ie, fixups, depth);
                        add.Invoke(collection, new object[] { item });
                    }
                }
                catch
                {
                }
            }
        }

        // ---- copying ----

        /// Copies simple properties, references and value objects (as copies) from source to target.
        public static void CopyProperties(object source, object target)
        {
            CopyProperties(source, target, 0);
        }

        private static void CopyProperties(object source, object target, int depth)
        {
            PropertyInfo[] targetProps = Props(target.GetType());
            foreach (PropertyInfo sp in Props(source.GetType()))
            {
                PropertyInfo p = targetProps.FirstOrDefault(x => x.Name == sp.Name);
                if (p == null || !p.PropertyType.IsAssignableFrom(sp.PropertyType))
                    continue;
                Type type = p.PropertyType;
                object value = GetValue(sp, source);
                if (IsSimple(type) || typeof(Image).IsAssignableFrom(type) || typeof(Base).IsAssignableFrom(type))
                {
                    if (!CanSet(p))
                        continue;
                    if (value is Base && ((Base)value).Parent == source)
                        continue;
                    SetValue(p, target, value);
                }
                else if (depth < MaxDepth && IsValueObject(value))
                {
                    object existing = GetValue(p, target);
                    if (CanSet(p))
                    {
                        object copy = CloneValue(value, depth + 1);
                        if (copy != null)
                            SetValue(p, target, copy);
                    }
                    else if (existing != null && existing != value && existing.GetType() == value.GetType())
                    {
                        CopyProperties(value, existing, depth + 1);
                        CopyItems(value, existing, depth + 1);
                    }
                }
            }
        }

        /// A copy of a value object (Border, fill, format, hyperlink, collections of such).
        public static object CloneValue(object value)
        {
            return CloneValue(value, 0);
        }

        private static object CloneValue(object value, int depth)
        {
            if (value == null)
                return null;
            object copy = Create(value.GetType());
            if (copy == null)
                return null;
            CopyProperties(value, copy, depth);
            CopyItems(value, copy, depth);
            return copy;
        }

        private static void CopyItems(object source, object target, int depth)
        {
            if (!(source is IEnumerable) || source is string)
                return;
            MethodInfo add = AddMethod(target);
            if (add == null)
                return;
            object[] items = ((IEnumerable)source).Cast<object>().ToArray();
            ClearItems(target);
            foreach (object item in items)
            {
                object copy = item == null || IsSimple(item.GetType()) ? item : CloneValue(item, depth + 1);
                try
                {
                    add.Invoke(target, new object[] { copy });
                }
                catch
                {
                }
            }
        }
    }
}
