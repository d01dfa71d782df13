using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using ColumnDesigner;

namespace App.Designer {
    /// <summary>
    /// Класс контейнера дочерних объектов отчета.
    /// </summary>
    partial class ComponentContainer {
        /// <summary>
        /// Объект-владелец контейнера.
        /// </summary>
        private IDesignObject owner;
        /// <summary>
        /// Список дочерних объектов контейнера.
        /// </summary>
        private List<IReportComponent> children;

        /// <summary>
        /// Функция, возвращающая список дочерних объектов контейнера.
        /// </summary>
        public List<IReportComponent> Children() {
            // Returns the live list, so callers that change it bypass the owner component and the
            // modified flag; use ChildrenView to get a snapshot.
            return children;
        }

        /// <summary>
        /// Функция, возвращающая дочерние объекты контейнера, полученные из внутреннего списка.
        /// </summary>
        public List<IReportComponent> ChildrenView() {
            // Hit tests walk this copy, so a child added or removed during the walk does not break
            // the enumeration.
            return CopyList(children);
        }

        private static List<IReportComponent> CopyList(List<IReportComponent> list) => new List<IReportComponent>(list);

        /// <summary>
        /// Конструктор, конструирующий объект контейнера.
        /// </summary>
        public ComponentContainer(IDesignObject owner) {
            this.owner = owner;
            children = new List<IReportComponent>();
        }

        /// <summary>
        /// Функция, определяющая, есть ли среди дочерних объектов такой, который отвечает на указанное событие мыши.
        /// </summary>
        public bool ContainsMatch(TaggedMouseEventArgs args) {
            // A nested design object is asked first, then the child's own canvas; the first child
            // in list order that answers wins.
            List<IReportComponent> items = ChildrenView();
            foreach (IReportComponent item in items) {
                if (item is IDesignObject) {
                    if (((IDesignObject)item).CanSelect(args)) return true;
                }
                if (item.GetCanvas().OnMouseDown(args)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Функция, возвращающая объект, отвечающий на указанное событие мыши.
        /// </summary>
        public IReportComponent FindMatch(TaggedMouseEventArgs args) {
            List<IReportComponent> items = ChildrenView();
            foreach (IReportComponent item in items) {
                if (item is IDesignObject) {
                    // Searches inside a nested design object before testing the item itself, so an
                    // element inside a container is found ahead of the container.
                    IReportComponent found = ((IDesignObject)item).FindComponent(args);
                    if (found != null) return found;
                }
                if (item.GetCanvas().IsInSelection(args)) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Функция, определяющая, есть ли среди дочерних объектов такой, который допускает перемещение при указанном событии мыши.
        /// </summary>
        public bool HasMatchOfKind(TaggedMouseEventArgs args) {
            List<IReportComponent> items = ChildrenView();
            foreach (IReportComponent item in items) {
                if (item is IDesignObject) {
                    if (((IDesignObject)item).CanMove(args)) return true;
                }
                if (item.GetCanvas().OnMouseMove(args)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Функция, определяющая, есть ли среди дочерних объектов такой, который допускает изменение размеров при указанном событии мыши.
        /// </summary>
        public bool HasMatchRecursive(TaggedMouseEventArgs args) {
            List<IReportComponent> items = ChildrenView();
            foreach (IReportComponent item in items) {
                if (item is IDesignObject) {
                    if (((IDesignObject)item).CanResize(args)) return true;
                }
                if (item.GetCanvas().OnMouseUp(args)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Процедура, добавляющая указанный объект к дочерним объектам контейнера.
        /// </summary>
        public void Add(IReportComponent item) {
            AddSilently(item, false);
        }

        /// <summary>
        /// Процедура, помещающая в конец списка указанный дочерний объект.
        /// </summary>
        public void AddUnique(IReportComponent item) {
            // Registers the item in the local list only: the report component tree, the parent
            // link and the modified flag stay unchanged.
            if (children.Contains(item)) return;
            children.Add(item);
        }

        /// <summary>
        /// Процедура, добавляющая указанный объект к дочерним объектам контейнера.
        /// </summary>
        public void AddSilently(IReportComponent item, bool silent) {
            // Duplicates are ignored, so adding twice never adds the report component to the owner
            // twice.
            if (children.Contains(item)) return;
            children.Add(item);
            // The owner's report component must implement FastReport.IParent, otherwise the cast
            // throws after the item is already in the list.
            FastReport.IParent parent = (FastReport.IParent)owner.GetComponent();
            parent.AddChild(item.GetComponent());
            // With silent set, the item is linked but the surface is not marked modified.
            if (!silent) owner.GetBounds().SetModified();
        }

        /// <summary>
        /// Процедура, убирающая указанный объект из дочерних объектов контейнера.
        /// </summary>
        public void Remove(IReportComponent item) {
            RemoveIfPresent(item, false);
        }

        /// <summary>
        /// Процедура, убирающая указанный объект из дочерних объектов контейнера.
        /// </summary>
        public void RemoveIfPresent(IReportComponent item, bool silent) {
            // An item that is absent is a no-op, and the report tree is not touched.
            if (children.Contains(item)) {
                children.Remove(item);
                FastReport.IParent parent = (FastReport.IParent)owner.GetComponent();
                parent.RemoveChild(item.GetComponent());
                if (!silent) owner.GetBounds().SetModified();
            }
        }

        /// <summary>
        /// Функция, возвращающая левую границу контейнера.
        /// </summary>
        public float AbsoluteLeft() {
            FastReport.Base component = owner.GetComponent();
            // Owners whose component is not a ComponentBase have no geometry, so every size and
            // position getter throws InvalidCastException.
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).AbsLeft;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Функция, возвращающая верхнюю границу контейнера.
        /// </summary>
        public float AbsoluteTop() {
            FastReport.Base component = owner.GetComponent();
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).AbsTop;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Функция, возвращающая левую границу контейнера относительно родительского объекта.
        /// </summary>
        public float Left() {
            FastReport.Base component = owner.GetComponent();
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).Left;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Функция, возвращающая верхнюю границу контейнера относительно родительского объекта.
        /// </summary>
        public float Top() {
            FastReport.Base component = owner.GetComponent();
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).Top;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Функция, возвращающая ширину контейнера.
        /// </summary>
        public float Width() {
            FastReport.Base component = owner.GetComponent();
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).Width;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Функция, возвращающая высоту контейнера.
        /// </summary>
        public float Height() {
            FastReport.Base component = owner.GetComponent();
            if (component is FastReport.ComponentBase) return ((FastReport.ComponentBase)component).Height;
            else throw new InvalidCastException();
        }

        /// <summary>
        /// Процедура, добавляющая указанный объект в число дочерних.
        /// </summary>
        public bool TryInsert(IReportComponent item) {
            return TryInsertSilently(item, false);

        }

        /// <summary>
        /// Процедура, добавляющая указанный объект в число дочерних. Если изменения не подавлены,
        /// добавленный объект становится выделенным.
        /// </summary>
        public bool TryInsertSilently(IReportComponent item, bool silent) {
            // Returns false for a duplicate, so the caller can tell that nothing was linked or
            // selected.
            if (children.Contains(item)) return false;
            children.Add(item);
            FastReport.IParent parent = (FastReport.IParent)owner.GetComponent();
            parent.AddChild(item.GetComponent());
            // The parent link is set after the report tree is updated, so offset walks through
            // GetParent see the new owner.
            item.SetParent(owner);
            if (!silent) {
                owner.GetBounds().SetModified();
                // The item must implement IComponentHost, otherwise this cast throws after the
                // item is already linked.
                owner.GetBounds().Select((IComponentHost)item);
                owner.GetBounds().UpdateSelection();
            }
            return true;
        }

        /// <summary>
        /// Процедура, убирающая указанный объект из дочерних объектов.
        /// </summary>
        public bool TryDetach(IReportComponent item) {
            return TryDetachSilently(item, false);
        }

        /// <summary>
        /// Процедура, убирающая указанный объект из дочерних объектов. Столбец таблицы
        /// удаляется через саму таблицу.
        /// </summary>
        public bool TryDetachSilently(IReportComponent item, bool silent) {
            if (children.Contains(item)) {
                // Table columns are removed through their table, so the table keeps its own column
                // list in step; this container's list is not touched directly here.
                if (item is TableColumnDesigner) {
                    TableDesigner table = TableDesigner.FromColumn((TableColumnDesigner)item);
                    table.RemoveColumn((TableColumnDesigner)item);
                } else {
                    children.Remove(item);
                    FastReport.IParent parent = (FastReport.IParent)owner.GetComponent();
                    parent.RemoveChild(item.GetComponent());
                }
                // The parent link is cleared on both paths, including a column removed through its
                // table.
                item.SetParent(null);
                if (!silent) {
                    owner.GetBounds().SetModified();
                }

                return true;
            } else return false;
        }

        /// <summary>
        /// Функция для преобразования координат объекта в абсолютные (относительно полосы).
        /// </summary>
        public void AccumulateOffset(ref float x, ref float y) {
            // The walk starts at the owner and adds each level's offset up to, but not including,
            // the enclosing band, so the result is band-relative. Example: owner offset (5,3) in a
            // parent at (10,20) turns (1,1) into (16,24).
            IDesignObject current = owner;

            // A do-while always applies the owner's own offset, even when the owner sits directly
            // in a band.
            do {
                x += current.GetOffsetLeft();
                y += current.GetOffsetTop();
                current = current.GetParent();
            } while (current != null && !(current is BandNode));
        }

        /// <summary>
        /// Функция для преобразования абсолютных координат в координаты внутри объекта (то есть
        /// в смещение для графических объектов внутри другого объекта).
        /// </summary>
        public void UnwindOffset(ref float x, ref float y) {
            // This is the exact inverse of AccumulateOffset, and it walks the same chain up to the
            // band.
            IDesignObject current = owner;

            do {
                x -= current.GetOffsetLeft();
                y -= current.GetOffsetTop();
                current = current.GetParent();
            } while (current != null && !(current is BandNode));
        }

        /// <summary>
        /// Функция, определяющая, попадает ли указанная точка в границы контейнера.
        /// </summary>
        public bool IsInside(float x, float y) {
            // x and y are value copies, so unwinding does not change the caller's point.
            UnwindOffset(ref x, ref y);
            // Edges are inclusive: a point lying exactly on 0 or on Width/Height counts as inside.
            if (x < 0.0f) return false; if (y < 0.0f) return false;
            if (x > Width()) return false;
            if (y > Height()) return false;
            return true;
        }

        /// <summary>
        /// Функция, определяющая, попадает ли указанный прямоугольник в границы контейнера.
        /// </summary>
        public bool IsRectangleInside(float x1, float y1, float x2, float y2) {
            // Both corners must lie inside; only the two given corners are tested, in
            // container-local coordinates.
            UnwindOffset(ref x1, ref y1);
            UnwindOffset(ref x2, ref y2);
            if (x1 < 0.0f) return false; if (y1 < 0.0f) return false;
            if (x1 > Width()) return false; if (y1 > Height()) return false;
            if (x2 < 0.0f) return false; if (y2 < 0.0f) return false;
            if (x2 > Width()) return false; if (y2 > Height()) return false;

            return true;
        }

        /// <summary>
        /// Процедура, передающая указанное значение всем дочерним объектам.
        /// </summary>
        public void ApplyScale(float value) {
            // Every direct child gets the value through SetRotation, and nested children are not
            // visited here.
            foreach (IReportComponent item in children) {
                item.SetRotation(value);
            }
        }
    }
}
