// Stand-in for the report engine's data layer (dictionary and its collections), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace FastReport.Data
{
    /// The report's data dictionary: connections (with their tables), relations, parameters and
    /// totals are its children; system variables are built in and not saved.
    public class Dictionary : Base
    {
        private readonly ConnectionCollection connections;
        private readonly RelationCollection relations;
        private readonly ParameterCollection parameters;
        private readonly TotalCollection totals;
        private readonly SystemVariables systemVariables;

        public Dictionary()
        {
            connections = new ConnectionCollection(this);
            relations = new RelationCollection(this);
            parameters = new ParameterCollection(this);
            totals = new TotalCollection(this);
            systemVariables = new SystemVariables();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionCollection Connections
        {
            get { return connections; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelationCollection Relations
        {
            get { return relations; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParameterCollection Parameters
        {
            get { return parameters; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TotalCollection Totals
        {
            get { return totals; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemVariables SystemVariables
        {
            get { return systemVariables; }
        }

        /// The dictionary object of that name (searched level by level, so tables come before
        /// their columns), or null.
        public Base FindByName(string name)
        {
            Queue<Base> queue = new Queue<Base>(GetChildObjects());
            while (queue.Count > 0)
            {
                Base b = queue.Dequeue();
                if (b.Name == name)
                    return b;
                foreach (Base child in b.GetChildObjects())
                    queue.Enqueue(child);
            }
            return null;
        }

        /// baseName followed by the lowest number that no object of the report uses.
        public string CreateUniqueName(string baseName)
        {
            HashSet<string> names = UsedNames();
            int i = 1;
            while (names.Contains(baseName + i.ToString()))
                i++;
            return baseName + i.ToString();
        }

        /// alias itself when no dictionary object uses it, otherwise alias followed by a number.
        public string CreateUniqueAlias(string alias)
        {
            HashSet<string> aliases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Base b in AllObjects)
            {
                if (b is DataComponentBase)
                    aliases.Add(((DataComponentBase)b).Alias);
            }
            if (!aliases.Contains(alias))
                return alias;
            int i = 1;
            while (aliases.Contains(alias + i.ToString()))
                i++;
            return alias + i.ToString();
        }

        /// name itself when no object of the report uses it, otherwise a numbered name.
        internal string CreateUniqueNameFrom(string name)
        {
            return UsedNames().Contains(name) ? CreateUniqueName(name) : name;
        }

        private HashSet<string> UsedNames()
        {
            Base root = Root;
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            names.Add(root.Name);
            foreach (Base b in root.AllTreeObjects)
                names.Add(b.Name);
            return names;
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            foreach (DataConnectionBase c in connections)
                yield return c;
            foreach (Relation r in relations)
                yield return r;
            foreach (Parameter p in parameters)
                yield return p;
            foreach (Total t in totals)
                yield return t;
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is DataConnectionBase)
                connections.Add((DataConnectionBase)child);
            else if (child is Relation)
                relations.Add((Relation)child);
            else if (child is Parameter)
                parameters.Add((Parameter)child);
            else if (child is Total)
                totals.Add((Total)child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is DataConnectionBase)
                connections.Remove((DataConnectionBase)child);
            else if (child is Relation)
                relations.Remove((Relation)child);
            else if (child is Parameter)
                parameters.Remove((Parameter)child);
            else if (child is Total)
                totals.Remove((Total)child);
        }
    }

    /// A list owned by a dictionary object: adding an item sets its Parent to the owner, removing
    /// it clears its Parent.
    public class DataCollection<T> : Collection<T> where T : Base
    {
        private readonly Base owner;

        public DataCollection(Base owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null || Contains(item))
                return;
            base.InsertItem(index, item);
            if (owner != null)
                item.Parent = owner;
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            if (owner != null)
            {
                if (old != item && old.Parent == owner)
                    old.Parent = null;
                item.Parent = owner;
            }
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            if (owner != null && item.Parent == owner)
                item.Parent = null;
        }

        protected override void ClearItems()
        {
            T[] items = this.ToArray();
            base.ClearItems();
            foreach (T item in items)
            {
                if (owner != null && item.Parent == owner)
                    item.Parent = null;
            }
        }
    }

    public class ColumnCollection : DataCollection<Column>
    {
        public ColumnCollection(Base owner) : base(owner)
        {
        }
    }

    public class TableCollection : DataCollection<TableDataSource>
    {
        public TableCollection(Base owner) : base(owner)
        {
        }
    }

    public class ParameterCollection : DataCollection<Parameter>
    {
        public ParameterCollection(Base owner) : base(owner)
        {
        }

        public Parameter FindByName(string name)
        {
            return this.FirstOrDefault(p => p.Name == name);
        }
    }

    public class RelationCollection : DataCollection<Relation>
    {
        public RelationCollection(Base owner) : base(owner)
        {
        }
    }

    public class TotalCollection : DataCollection<Total>
    {
        public TotalCollection(Base owner) : base(owner)
        {
        }
    }

    /// The built-in variables a report expression can use.
    public class SystemVariables : Collection<SystemVariable>
    {
        public SystemVariables()
        {
            Add(new SystemVariable("Date", typeof(DateTime)));
            Add(new SystemVariable("Page", typeof(int)));
            Add(new SystemVariable("TotalPages", typeof(int)));
            Add(new SystemVariable("Row#", typeof(int)));
        }
    }

    /// The connections of a dictionary (a CollectionBase, as the designer casts it to one).
    public class ConnectionCollection : CollectionBase
    {
        private readonly Base owner;
        private object[] clearing;

        public ConnectionCollection(Base owner)
        {
            this.owner = owner;
        }

        public DataConnectionBase this[int index]
        {
            get { return (DataConnectionBase)List[index]; }
            set { List[index] = value; }
        }

        public int Add(DataConnectionBase value)
        {
            int index = List.IndexOf(value);
            return index >= 0 ? index : List.Add(value);
        }

        public bool Contains(DataConnectionBase value)
        {
            return List.Contains(value);
        }

        public int IndexOf(DataConnectionBase value)
        {
            return List.IndexOf(value);
        }

        public void Remove(DataConnectionBase value)
        {
            if (List.Contains(value))
                List.Remove(value);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Attach(value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Detach(value);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            if (oldValue != newValue)
                Detach(oldValue);
            Attach(newValue);
        }

        protected override void OnClear()
        {
            clearing = InnerList.ToArray();
        }

        protected override void OnClearComplete()
        {
            foreach (object value in clearing)
                Detach(value);
            clearing = null;
        }

        private void Attach(object value)
        {
            Base b = value as Base;
            if (b != null && owner != null)
                b.Parent = owner;
        }

        private void Detach(object value)
        {
            Base b = value as Base;
            if (b != null && owner != null && b.Parent == owner)
                b.Parent = null;
        }
    }
}
