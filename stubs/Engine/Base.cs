// Stand-in for the report engine (object tree root), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FastReport
{
    [Flags]
    public enum Restrictions
    {
        None = 0,
        DontMove = 1,
        DontResize = 2,
        DontModify = 4,
        DontEdit = 8,
        DontDelete = 16,
        HideAllProperties = 32
    }

    public interface IParent
    {
        void AddChild(Base child);
        void RemoveChild(Base child);
    }

    // Protocol of the object tree: "child.Parent = p" sets the field, then calls
    // oldParent.RemoveChildObject(child) and p.AddChildObject(child). The hooks only update the
    // parent's lists (they may set child.Parent = this again: that is a no-op). Collections owned by
    // a parent add an item by setting its Parent. The XML serializer writes GetChildObjects() as
    // child elements and restores them by setting Parent. Properties marked
    // [DesignerSerializationVisibility(Hidden)] are not saved.
    public class Base
    {
        private string name = "";
        private Base parent;
        private Guid guid;
        private Restrictions restrictions;

        /// An object of a report (its data dictionary aside) takes no name that another object of
        /// the report holds; the report's own name is "", so no such object takes "".
        public string Name
        {
            get { return name; }
            set
            {
                value = value ?? "";
                Report report = Report;
                if (report != null && value != name)
                {
                    Base[] all = report.AllObjects.Concat(new Base[] { report }).ToArray();
                    Base other = all.FirstOrDefault(b => b != this && b.Name == value);
                    if (other != null && all.Contains(this))
                        throw new ArgumentException("The name '" + value + "' is already used by " + (other == report ? "the report itself" : "a " + other.GetType().Name + " of this report") + ".");
                }
                name = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Base Parent
        {
            get { return parent; }
            set
            {
                if (parent == value)
                    return;
                Base old = parent;
                parent = value;
                if (old != null)
                    old.RemoveChildObject(this);
                if (value != null)
                    value.AddChildObject(this);
            }
        }

        [Browsable(false)]
        public virtual string BaseName
        {
            get { return GetType().Name; }
        }

        [Browsable(false)]
        public Report Report
        {
            get
            {
                for (Base b = this; b != null; b = b.parent)
                {
                    if (b is Report)
                        return (Report)b;
                }
                return null;
            }
        }

        public virtual Restrictions Restrictions
        {
            get { return restrictions; }
            set { restrictions = value; }
        }

        /// All objects below this one, recursively. The report's data dictionary is not walked
        /// into: its objects (columns of different tables, say) need not have report-wide
        /// unique names, and the designer lists AllObjects by unique name.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjectCollection AllObjects
        {
            get
            {
                ObjectCollection list = new ObjectCollection();
                AddAllObjects(this, list, false);
                return list;
            }
        }

        /// All objects below this one, recursively, the data dictionary included.
        internal ObjectCollection AllTreeObjects
        {
            get
            {
                ObjectCollection list = new ObjectCollection();
                AddAllObjects(this, list, true);
                return list;
            }
        }

        private static void AddAllObjects(Base obj, ObjectCollection list, bool withDictionary)
        {
            foreach (Base child in obj.GetChildObjects().ToArray())
            {
                if (child == null || (!withDictionary && child is Data.Dictionary))
                    continue;
                list.Append(child);
                AddAllObjects(child, list, withDictionary);
            }
        }

        /// Root of the tree: the report if there is one, otherwise the topmost parent.
        internal Base Root
        {
            get
            {
                Base b = this;
                while (b.parent != null)
                    b = b.parent;
                return b;
            }
        }

        public bool HasRestriction(Restrictions value)
        {
            return (Restrictions & value) != 0;
        }

        public Guid GetObjectGUID()
        {
            if (guid == Guid.Empty)
                guid = Guid.NewGuid();
            return guid;
        }

        public void CreateUniqueName()
        {
            Base root = Root;
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (root != this)
                names.Add(root.Name);
            foreach (Base b in root.AllTreeObjects)
            {
                if (b != this)
                    names.Add(b.Name);
            }
            string baseName = BaseName;
            int i = 1;
            while (names.Contains(baseName + i.ToString()))
                i++;
            Name = baseName + i.ToString();
        }

        protected internal virtual IEnumerable<Base> GetChildObjects()
        {
            return Enumerable.Empty<Base>();
        }

        protected internal virtual void AddChildObject(Base child)
        {
        }

        protected internal virtual void RemoveChildObject(Base child)
        {
        }

        /// Copies the saved properties (simple values and value objects) of another object; the
        /// name is kept.
        public virtual void Assign(Base source)
        {
            if (source == null)
                return;
            string keep = name;
            Serializer.CopyProperties(source, this);
            name = keep;
        }

        /// A copy of this object with its properties and its children, not parented.
        public virtual Base Clone()
        {
            Base copy = (Base)Activator.CreateInstance(GetType());
            copy.Assign(this);
            copy.Name = Name;
            foreach (Base child in GetChildObjects().ToArray())
            {
                Base c = child.Clone();
                c.Parent = copy;
            }
            return copy;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// A list of objects. With an owner, Add and Remove attach and detach through Parent.
    public class ObjectCollection : IEnumerable<Base>
    {
        private readonly List<Base> list = new List<Base>();
        private readonly Base owner;

        public ObjectCollection()
        {
        }

        public ObjectCollection(Base owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public Base this[int index]
        {
            get { return list[index]; }
        }

        public int Add(Base value)
        {
            Attach(value);
            return list.IndexOf(value);
        }

        public void Insert(int index, Base value)
        {
            Attach(value);
            MoveInternal(value, index);
        }

        private void Attach(Base value)
        {
            if (owner == null)
                AddInternal(value);
            else if (value.Parent != owner)
                value.Parent = owner;
            else
                owner.AddChildObject(value);
        }

        public void Remove(Base value)
        {
            if (owner != null && value.Parent == owner)
                value.Parent = null;
            list.Remove(value);
        }

        public bool Contains(Base value)
        {
            return list.Contains(value);
        }

        public int IndexOf(Base value)
        {
            return list.IndexOf(value);
        }

        public void Clear()
        {
            foreach (Base b in list.ToArray())
                Remove(b);
        }

        /// List-only add/remove for the owner's hooks.
        internal void AddInternal(Base value)
        {
            if (!list.Contains(value))
                list.Add(value);
        }

        /// Adds without checks (for building walks of a tree, which holds no object twice).
        internal void Append(Base value)
        {
            list.Add(value);
        }

        internal void RemoveInternal(Base value)
        {
            list.Remove(value);
        }

        internal void MoveInternal(Base value, int index)
        {
            if (list.Remove(value))
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), value);
        }

        public IEnumerator<Base> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
