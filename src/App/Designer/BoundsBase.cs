using System.Diagnostics;

namespace App.Designer {
    /// <summary>
    /// Определяет границы и видимость объекта в дизайнере.
    /// </summary>
    class BoundsBase {
        /// <summary>
        /// Отступ сверху.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float top = 0;

        /// <summary>
        /// Функция, возвращающая отступ сверху.
        /// </summary>
        public virtual float Top { get => top; set => top = value; }


        /// <summary>
        /// Отступ слева.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float left = 0;
        /// <summary>
        /// Функция, возвращающая отступ слева.
        /// </summary>
        public virtual float Left { get => left; set => left = value; }

        /// <summary>
        /// Высота объекта.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float height = 1;
        /// <summary>
        /// Функция, возвращающая высоту.
        /// </summary>
        public virtual float Height { get => height; set => height = value; }

        /// <summary>
        /// Ширина объекта.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float width = 1;
        /// <summary>
        /// Функция, возвращающая ширину.
        /// </summary>
        public virtual float Width { get => width; set => width = value; }

        /// <summary>
        /// Видимость объекта в дизайнере.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool visible = true;
        /// <summary>
        /// Функция, возвращающая видимость.
        /// </summary>
        public virtual bool Visible { get => visible; set => visible = value; }

        /// <summary>
        /// Функция, проверяющая, попадает ли указанная точка в границы объекта.
        /// </summary>
        public virtual bool ContainsPoint(int x, int y) {
            // Points are compared as ints against float bounds, and both edges are inclusive, so a
            // point at Left+Width is still inside.
            if (x < Left) return false; if (x > Left + Width) return false;
            if (y < Top) return false; if (y > Top + Height) return false;
            return true;
        }

        /// <summary>
        /// Функция, проверяющая объект по событию мыши. По умолчанию возвращает false.
        /// </summary>
        public virtual bool CanSelect2(TaggedMouseEventArgs args) { return false; }

        /// <summary>
        /// Функция, проверяющая объект по событию мыши. По умолчанию возвращает false.
        /// </summary>
        public virtual bool CanStart(TaggedMouseEventArgs args) { return false; }

        /// <summary>
        /// Функция, проверяющая объект по событию мыши. По умолчанию возвращает false.
        /// </summary>
        public virtual bool CanEdit(TaggedMouseEventArgs args) { return false; }
    }
}
