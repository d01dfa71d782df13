/*
 * Wraps one FastReport page for the designer. It keeps a flat list of band nodes registered by the
 * designer, and builds on first request a second list of those nodes in the order the page lays
 * its bands out. It also holds a view offset and scale that can be saved to, and restored from, a
 * memory serializer. Lookups by name or GUID walk the bands, their selections and their nested
 * nodes depth-first. The batch property setters skip anything that is not a DesignComponent or
 * that carries the DontModify restriction, then return how many objects they changed. Page-level
 * operations tell the DesignSurface to rebuild, commit or redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections {
    /// <summary>
    /// Класс-обёртка страницы отчета для дизайнера.
    /// </summary>
    class ReportPageAdapter : IDesignObject, IComponentHost {
        /// <summary>
        /// Сама страница.
        /// </summary>
        FastReport.PageBase page;

        /// <summary>
        /// Поверхность дизайнера отчета.
        /// </summary>
        DesignSurface surface;

        /// <summary>
        /// Список полос дочерних для страницы.
        /// </summary>
        List<BandNode> bandItems;

        /// <summary>
        /// Вспомогательный список дочерних полос, упорядоченный с учетом вложенности и связей.
        /// </summary>
        List<BandNode> linkedItems;

        /// <summary>
        /// Список полос, дочерних для страницы.
        /// </summary>
        public List<BandNode> BandItems() {
            // Returns the live list, not a copy. Adding or removing through it changes what
            // FindByName, FindByGuid, AddComponents and ScalePage see.
            return bandItems;
        }
        /// <summary>
        /// Х - смещение начала отчета на странице.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float transformX = 0;

        /// <summary>
        /// Функция, возвращающая X - смещение начала отчета на странице.
        /// </summary>
        public float TransformX3() {
            // In this class the X offset is read only by the serializer snapshot and written only
            // by RestoreState. Nothing here applies it to drawing.
            return transformX;
        }

        /// <summary>
        /// Процедура, устанавливающая Х - смещение начала отчета на странице.
        /// </summary>
        public void TransformX2(float value) {
            transformX = value;
        }

        /// <summary>
        /// Y - смещение начала отчета на странице.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float transformY = 0;

        /// <summary>
        /// Функция, возвращающая Y - смещение начала отчета на странице.
        /// </summary>
        public float TransformY2() {
            return transformY;
        }

        /// <summary>
        /// Процедура, устанавливающая Y - смещение начала отчета на странице.
        /// </summary>
        public void TransformY3(float value) {
            transformY = value;
        }

        /// <summary>
        /// Масштаб страницы.
        /// </summary>
        float transformScale = 1;

        /// <summary>
        /// Процедура, возвращающая масштаб отображаемой страницы.
        /// </summary>
        public float TransformScale3() {
            // The scale starts at 1, the same default the serializer uses.
            return transformScale;
        }

        /// <summary>
        /// Процедура, устанавливающая масштаб отображаемой страницы.
        /// </summary>
        public void TransformScale2(float value) {
            transformScale = value;
        }

        /// <summary>
        /// Конструктор, создающий объект для определенной страницы.
        /// </summary>
        public ReportPageAdapter(FastReport.PageBase page, DesignSurface surface) {
            this.page = page;
            this.surface = surface;
            // linkedItems stays null here, so the first GetItems or MaxWidth call builds the
            // ordered list.
            bandItems = new List<BandNode>();
        }

        /// <summary>
        /// Процедура, добавляющая указанную полоску.
        /// </summary>
        public void AddChildBand(BandNode band) {
            // There is no duplicate check. Adding the same node twice makes lookups scan it twice,
            // and AddComponents offers each component to it twice.
            bandItems.Add(band);
        }

        /// <summary>
        /// Процедура, очищающая список полос и их дочерние элементы.
        /// </summary>
        public void ClearItems() {
            // Each band's children are cleared before the list itself is emptied. linkedItems is
            // not reset, so GetItems keeps returning the previously built order until BuildItems
            // runs again.
            foreach (BandNode band in bandItems) {
                band.ClearChildren();
            }
            bandItems.Clear();
        }

        /// <summary>
        /// Функция, возвращающая максимальную ширину среди всех дочерних полос.
        /// </summary>
        public float MaxWidth() {
            // The maximum starts at 0, so an empty page gives 0 and negative widths never win. The
            // bands come in structural order, for example widths 700, 720 and 680 give 720.
            // Building that order can throw if a page band was never registered.
            float maxWidth = 0;
            List<BandNode> items = GetItems();
            for (int i = 0; i < items.Count; i++) {
                BandNode band = items[i];
                float width = band.GetBand().Width;
                maxWidth = Math.Max(maxWidth, width);
            }
            return maxWidth;
        }

        /// <summary>
        /// Процедура, импортирующая атрибуты страницы из памяти.
        /// </summary>
        public void RestoreState(SnapHelper.MemorySerializer state) {
            // Only the nested CPageMemorySerializer type is accepted. Any other subtype, or null,
            // becomes null through `as` and raises an exception with a localized message.
            CPageMemorySerializer serializer = state as CPageMemorySerializer;
            if (serializer == null) throw new Exception(UiStrings.InvalidSerializerType());

            // The values are applied through the setters. No redraw or modified flag follows, so
            // the caller must refresh the view.
            TransformX2(serializer.TransformX);
            TransformY3(serializer.TransformY);
            TransformScale2(serializer.TransformScale);
        }

        /// <summary>
        /// Функция, возвращающая сохраненные атрибуты страницы.
        /// </summary>
        public CPageMemorySerializer CreateSerializer() {
            // The snapshot copies the offset and scale as they are at this call. Later changes do
            // not affect it.
            return new CPageMemorySerializer(this);
        }

        /// <summary>
        /// Функция, возвращающая страницу отчета.
        /// </summary>
        public FastReport.PageBase Page() {
            return page;
        }

        /// <summary>
        /// Процедура, добавляющая полосу и цепочку ее дочерних полос в список.
        /// </summary>
        private void AddBandChain(FastReport.BandBase band, List<BandNode> result) {
            // A null band ends the recursion, which covers a missing header or footer and the end
            // of a child chain.
            if (band == null) return;

            // The designer node is found by the band's GUID among bandItems. A band that was never
            // registered through AddChildBand raises an exception naming the band.
            object found = FindByGuid(band.GetObjectGUID());
            BandNode node = found as BandNode;
            if (found == null) throw new Exception(UiStrings.BandNotFound() + band.Name);
            result.Add(node);
            // The recursion follows the Child link, so a band with two child bands yields, for
            // example, [Data1, Child1, Child2].
            AddBandChain(band.Child, result);
        }

        /// <summary>
        /// Процедура для построения семейства полосок данной страницы с учетом вложенности и связи.
        /// (Для полос данных)
        /// </summary>
        private void AddDataBand(FastReport.DataBand band, List<BandNode> result) {
            if (band == null) return;

            // The order is header chain, data band with its children, nested bands, then footer
            // chain. For header H, data D with child C, nested data N and footer F, the result is
            // H, D, C, N, F.
            AddBandChain(band.Header, result);
            AddBandChain(band, result);

            // Nested bands go through AddNestedBand, so only nested data and group header bands
            // are included.
            foreach (FastReport.BandBase nested in band.Bands) AddNestedBand(nested, result);

            AddBandChain(band.Footer, result);
        }

        /// <summary>
        /// Процедура для построения семейства полосок данной страницы с учетом вложенности и связи.
        /// (Для заголовков групп)
        /// </summary>
        private void AddGroupBand(FastReport.GroupHeaderBand band, List<BandNode> result) {
            if (band == null) return;

            // The order is header, group header, nested group (recursively), data band, group
            // footer, then footer. Take two groups G1 and G2 where only G2 has data band D. The
            // result is G1, G2, D, GF2, GF1, because the inner group finishes completely before
            // the outer group footer.
            AddBandChain(band.Header, result);
            AddBandChain(band, result);

            AddGroupBand(band.NestedGroup, result);

            AddDataBand(band.Data, result);

            AddBandChain(band.GroupFooter, result);

            AddBandChain(band.Footer, result);
        }

        /// <summary>
        /// Процедура для построения семейства полосок данной страницы с учетом вложенности и связи
        /// в полосах данных и в группах.
        /// </summary>
        private void AddNestedBand(FastReport.BandBase band, List<BandNode> result) {
            // This is a type-pattern switch. Band types other than DataBand and GroupHeaderBand
            // match no case and are left out of the ordered list.
            switch (band) {
                case FastReport.DataBand dataBand: AddDataBand(dataBand, result); break;
                case FastReport.GroupHeaderBand groupBand: AddGroupBand(groupBand, result); break;
            }
        }

        /// <summary>
        /// Процедура для построения списка всех полосок страницы в порядке их следования.
        /// </summary>
        private void CollectBands(List<BandNode> result) {
            // The report-specific band properties below need the ReportPage type, so the page is
            // cast to it here.
            FastReport.ReportPage reportPage = page as FastReport.ReportPage;

            // TitleBeforeHeader only swaps the first two bands. When it is true the order is
            // ReportTitle, PageHeader, ColumnHeader, and when it is false it is PageHeader,
            // ReportTitle, ColumnHeader.
            if (reportPage.TitleBeforeHeader) {
                AddBandChain(reportPage.ReportTitle, result);
                AddBandChain(reportPage.PageHeader, result);
            } else {
                AddBandChain(reportPage.PageHeader, result);
                AddBandChain(reportPage.ReportTitle, result);
            }
            AddBandChain(reportPage.ColumnHeader, result);

            // Body bands are taken in the order of the page's Bands collection. Each one expands
            // into its header, children, nested bands and footers.
            foreach (FastReport.BandBase band in reportPage.Bands) AddNestedBand(band, result);

            // Fixed trailing bands come after all body bands, with Overlay last.
            AddBandChain(reportPage.ColumnFooter, result);
            AddBandChain(reportPage.ReportSummary, result);
            AddBandChain(reportPage.PageFooter, result);
            AddBandChain(reportPage.Overlay, result);
        }

        /// <summary>
        /// Процедура, обновляющая список связанных полос.
        /// </summary>
        public void BuildItems() {
            List<BandNode> items = new List<BandNode>();

            // The list is filled in a fresh local and assigned only once it is complete. If a band
            // lookup throws, linkedItems keeps its previous value, or stays null.
            CollectBands(items);
            linkedItems = items;
        }

        /// <summary>
        /// Функция, возвращающая список дочерних элементов, базируясь на связности.
        /// </summary>
        public List<BandNode> GetItems() {
            // The list is built only when null. After the page's band structure changes,
            // BuildItems must be called explicitly, or the old order is returned.
            if (linkedItems == null) BuildItems();

            return linkedItems;
        }

        /// <summary>
        /// Функция для поиска элемента по имени
        /// </summary>
        private object FindByName(IDesignObject node, string name) {
            // The search is depth-first. It checks the node itself, then each selection child
            // (descending into design objects before checking the child's own name), then nested
            // band nodes. The first match wins, so duplicate names resolve to the earliest in this
            // order.
            if (node.GetComponent().Name == name) return node;

            foreach (IReportComponent child in node.GetSelection()) {
                if (child is IDesignObject) {
                    object found = FindByName((IDesignObject)child, name);
                    if (found != null) return found;
                }
                // This check matters for children that are not design objects. A design-object
                // child has already had its own name compared at the top of the recursive call.
                if (child.GetComponent().Name == name) return child;
            }

            if (node is BandNode) {
                BandNode band = node as BandNode;

                foreach (BandNode nested in band.GetNodes()) {
                    object found = FindByName(nested, name);
                    if (found != null) return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Функция для поиска элемента по идентификатору
        /// </summary>
        private object FindByGuid(IDesignObject node, Guid id) {
            // This is the same walk as the name search, but a child's GUID is compared before
            // descending into it.
            if (node.GetComponent().GetObjectGUID() == id) return node;

            foreach (IReportComponent child in node.GetSelection()) {
                if (child.GetComponent().GetObjectGUID() == id) return child;
                if (child is IDesignObject) {
                    object found = FindByGuid((IDesignObject)child, id);
                    if (found != null) return found;
                }
            }

            if (node is BandNode) {
                BandNode band = node as BandNode;

                foreach (BandNode nested in band.GetNodes()) {
                    object found = FindByGuid(nested, id);
                    if (found != null) return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Функция для поиска элемента по имени
        /// </summary>
        public object FindByName(string name) {
            // The page's own name is compared through GetComponent, and a match returns the
            // adapter itself rather than the FastReport page.
            if (GetComponent().Name == name) return this;

            // The search runs over bandItems in registration order, not the structural order from
            // GetItems.
            foreach (BandNode band in BandItems()) {
                object found = FindByName(band, name);
                if (found != null) return found;
            }

            return null;
        }

        /// <summary>
        /// Функция для поиска элемента по идентификатору
        /// </summary>
        public object FindByGuid(Guid id) {
            // The page GUID maps to this adapter. Each band's GUID is tested before its contents
            // are searched.
            if (Page().GetObjectGUID() == id) return this;

            foreach (BandNode band in BandItems()) {
                if (band.GetBand().GetObjectGUID() == id) return band;

                object found = FindByGuid(band, id);
                if (found != null) return found;
            }

            return null;
        }

        /// <summary>
        /// Процедура, передающая указанные объекты полосам страницы и возвращающая число принятых объектов.
        /// </summary>
        public int AddComponents(ReadOnlyCollection<IReportComponent> components) {
            int count = 0;
            // Batch update and undo suppression are switched on before the loop. The finally block
            // switches them off even when a band throws.
            surface.SetBatchUpdate(true);
            surface.SetSuppressUndo(true);
            try {
                foreach (IReportComponent component in components) {
                    foreach (BandNode band in BandItems()) {
                        // The count rises once for each band whose Intersects returns true with
                        // the silent flag set. A component accepted by two bands therefore adds 2.
                        if (band.Intersects(component, true)) count++;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            } finally {
                surface.SetBatchUpdate(false);
                surface.SetSuppressUndo(false);
            }
            // Rebuilding, clearing the selection, marking as modified and redrawing run only when
            // the loop finishes without an exception, and only after the batch flags are off.
            surface.RebuildBands();
            // The null is cast to IComponentHost to pick that Select overload.
            surface.Select((IComponentHost)null);
            surface.SetModified();
            surface.Redraw();

            return count;
        }

        /// <summary>
        /// Процедура, перемещающая указанные объекты на задний план.
        /// </summary>
        public int SendToBack(ReadOnlyCollection<IReportComponent> components) {
            int count = 0;

            foreach (IReportComponent component in components) {
                // Non-DesignComponent items and objects with DontModify are skipped without being
                // counted. Only ReportComponentBase objects are changed and counted.
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    // Writing ZOrder 0 asks for the back-most position for each object in turn.
                    // With several objects, the last one processed is written last.
                    target.ZOrder = 0;
                    count++;
                }
            }

            // The surface refreshes z-order even when nothing changed.
            surface.RefreshZOrder();

            return count;
        }

        /// <summary>
        /// Процедура, перемещающая указанные объекты на передний план.
        /// </summary>
        public int BringToFront(ReadOnlyCollection<IReportComponent> components) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    // A fixed 1000 is written rather than one more than the current highest index.
                    target.ZOrder = 1000;
                    count++;
                }
            }

            surface.RefreshZOrder();

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая видимость указанных объектов.
        /// </summary>
        public int SetVisible(ReadOnlyCollection<IReportComponent> components, bool value) {
            // Unlike the z-order methods, no surface call follows. Redraw and the modified state
            // are left to the caller, as in the other setters below.
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    target.Visible = value;
                    count++;
                }
            }

            return count;
        }


        /// <summary>
        /// Процедура, установить свойство CanGrow.
        /// </summary>
        public int SetCanGrow(ReadOnlyCollection<IReportComponent> components, bool value) {
            // This follows the same filter-and-count pattern as SetVisible, setting CanGrow on
            // each ReportComponentBase.
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    target.CanGrow = value;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, установить свойство CanShrink.
        /// </summary>
        public int SetCanShrink(ReadOnlyCollection<IReportComponent> components, bool value) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    target.CanShrink = value;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, установить свойство CanBreak.
        /// </summary>
        public int SetCanBreak(ReadOnlyCollection<IReportComponent> components, bool value) {
            // The filter here is BreakableComponent rather than ReportComponentBase. Components
            // outside that subtype are skipped and not counted.
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.BreakableComponent) {
                    FastReport.BreakableComponent target = (FastReport.BreakableComponent)reportObject;

                    target.CanBreak = value;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, установить свойство GrowToBottom.
        /// </summary>
        public int SetGrowToBottom(ReadOnlyCollection<IReportComponent> components, bool value) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    target.GrowToBottom = value;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, установить свойство AutoSize.
        /// </summary>
        public int SetAutoSize(ReadOnlyCollection<IReportComponent> components, bool value) {
            // Only table columns and rows are changed. Any other selected object is left untouched
            // and not counted.
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.Table.TableColumn) {
                    FastReport.Table.TableColumn column = (FastReport.Table.TableColumn)reportObject;

                    column.AutoSize = value;
                    count++;
                } else if (reportObject is FastReport.Table.TableRow) {
                    FastReport.Table.TableRow row = (FastReport.Table.TableRow)reportObject;

                    row.AutoSize = value;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая цвет фона для указанных объектов.
        /// </summary>
        public int SetFillColor(ReadOnlyCollection<IReportComponent> components, System.Drawing.Color color) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    // A new SolidFill is created for each object, so the objects do not share one
                    // fill instance.
                    target.Fill = new FastReport.SolidFill(color);
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая цвет текста для указанных объектов.
        /// </summary>
        public int SetTextColor(ReadOnlyCollection<IReportComponent> components, System.Drawing.Color color) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                // Text objects get a new solid text fill. Barcodes get the colour only when a
                // Barcode instance exists, and check boxes have CheckColor set.
                if (reportObject is FastReport.TextObject) {
                    FastReport.TextObject textObject = (FastReport.TextObject)reportObject;

                    textObject.TextFill = new FastReport.SolidFill(color);
                    count++;
                } else if (reportObject is FastReport.Barcode.BarcodeObject) {
                    FastReport.Barcode.BarcodeObject barcodeObject = reportObject as FastReport.Barcode.BarcodeObject;
                    if (barcodeObject.Barcode != null) barcodeObject.Barcode.Color = color;
                } else if (reportObject is FastReport.CheckBoxObject) {
                    FastReport.CheckBoxObject checkBox = (FastReport.CheckBoxObject)reportObject;

                    checkBox.CheckColor = color;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая рамку для указанных объектов.
        /// </summary>
        public int SetBorder(ReadOnlyCollection<IReportComponent> components, FastReport.Border border) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    // The border is cloned for each target. A later edit to one object's border
                    // then does not change the others or the caller's border.
                    target.Border = border.Clone();
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая общий цвет рамки для указанных объектов.
        /// </summary>
        public int SetBorderColor(ReadOnlyCollection<IReportComponent> components, System.Drawing.Color color) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                FastReport.ComponentBase reportObject = designComponent.GetComponent();

                if (reportObject is FastReport.ReportComponentBase) {
                    FastReport.ReportComponentBase target = (FastReport.ReportComponentBase)reportObject;

                    // The existing Border is changed in place on all four lines. The other line
                    // settings, such as style and width, stay as they were.
                    target.Border.TopLine.Color = color;
                    target.Border.BottomLine.Color = color;
                    target.Border.LeftLine.Color = color;
                    target.Border.RightLine.Color = color;
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Процедура, устанавливающая общие условия для указанных объектов.
        /// </summary>
        public int ApplyConditions(ReadOnlyCollection<IReportComponent> components, FastReport.ConditionCollection conditions) {
            int count = 0;

            foreach (IReportComponent component in components) {
                DesignComponent designComponent = component as DesignComponent;
                if (designComponent == null) continue;
                if (designComponent.GetComponent().HasRestriction(FastReport.Restrictions.DontModify)) continue;

                // The component itself decides through HasConditions whether it takes conditions.
                // Only those that do receive the collection and are counted.
                if (designComponent.HasConditions()) {
                    designComponent.SetConditions(conditions);
                    count++;
                }
            }

            return count;
        }

        #region Страничные операции

        /// <summary>
        /// Процедура, удаляющая полоску из списка полос страницы.
        /// </summary>
        public bool RemoveNode(BandNode band) {
            // The method returns false when the node is not in the list. Otherwise the first
            // occurrence is removed.
            if (!bandItems.Contains(band)) return false;

            return bandItems.Remove(band);
        }

        /// <summary>
        /// Процедура, удаляющая указанную полоску из отчета и из дизайнера.
        /// </summary>
        public bool DetachItem(BandNode band) {
            FastReport.ReportPage reportPage = page as FastReport.ReportPage;
            // The method returns false before any change when the page is not a ReportPage or the
            // band's parent is not an IParent.
            if (reportPage == null) return false;

            FastReport.IParent parent = band.GetBand().Parent as FastReport.IParent;
            if (parent == null) return false;

            // The band is removed from the report model first, then from the surface. A failed
            // surface removal throws after the model has already lost the band.
            parent.RemoveChild(band.GetBand());
            if (!surface.RemoveBand(band)) throw new Exception(UiStrings.BandRemoveFailed());

            IDesignObject owner = band.GetParent();
            // A false result from here on does not mean nothing changed, because the band is
            // already gone from the report and the surface.
            if (owner == null) return false;
            if (!owner.RemoveNode(band)) return false;

            return true;
        }

        #endregion

        public DesignSurface GetBounds() {
            // ComponentContainer reaches the surface through this method to mark changes and
            // update the selection.
            return surface;
        }

        #region Независимые свойства и методы

        /// <inheritdoc/>
        public float GetOffsetLeft() {
            // A zero offset means the page adds nothing when ComponentContainer accumulates or
            // unwinds offsets up the owner chain.
            return 0;
        }

        /// <inheritdoc/>
        public float GetOffsetTop() {
            return 0;
        }

        /// <inheritdoc/>
        public List<IReportComponent> GetSelection() {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public List<IReportComponent> GetChildren() {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public List<BandNode> GetNodes() {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public FastReport.ComponentBase GetComponent() {
            return page;
        }

        /// <inheritdoc/>
        public float GetAbsoluteLeft() {
            return 0;
        }

        /// <inheritdoc/>
        public float GetAbsoluteTop() {
            return 0;
        }

        /// <inheritdoc/>
        public bool AddObject(IReportComponent component) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool AddObject(IReportComponent component, bool silent) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool Intersects(IReportComponent component) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool Intersects(IReportComponent component, bool silent) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public IDesignObject GetParent() {
            // A null parent ends upward walks such as AccumulateOffset and UnwindOffset.
            return null;
        }

        /// <inheritdoc/>
        public void AdjustPosition(ref float x, ref float y) { }

        /// <inheritdoc/>
        public void ScalePosition(ref float x, ref float y) { }

        /// <inheritdoc/>
        public bool ContainsPoint(float x, float y) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool ContainsRect(float x1, float y1, float x2, float y2) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public IReportComponent FindComponent(TaggedMouseEventArgs args) {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public bool CanSelect(TaggedMouseEventArgs args) {
            // The page itself never takes part in mouse selection, moving, resizing or adopting
            // components.
            return false;
        }

        /// <inheritdoc/>
        public bool CanMove(TaggedMouseEventArgs args) {
            return false;
        }

        /// <inheritdoc/>
        public bool CanResize(TaggedMouseEventArgs args) {
            return false;
        }

        /// <inheritdoc/>
        public string GetDisplayName() {
            // The page shows a localized title instead of the page's own name.
            return UiStrings.PageTitle();
        }

        /// <inheritdoc/>
        public bool CanAdopt(IReportComponent component) {
            return false;
        }

        #endregion

        /// <summary>
        /// Процедура, которая умножает размеры полос и страницы на заданный коэффициент
        /// </summary>
        public void ScalePage(float factor) {
            FastReport.ReportPage reportPage = page as FastReport.ReportPage;
            // A page that is not a ReportPage is left unscaled, with no commit and no redraw.
            if (reportPage == null) return;

            // Bands are scaled through their own nodes, taken from bandItems, before the page
            // dimensions are multiplied.
            foreach (BandNode band in BandItems()) {
                band.ScaleBy(factor);
            }

            // Paper, margins, column width and column positions all get the same factor. With
            // factor 0.5, a paper width of 210 becomes 105, a left margin of 10 becomes 5, and
            // positions [0, 95] become [0, 47.5].
            reportPage.PaperWidth *= factor;
            reportPage.PaperHeight *= factor;
            reportPage.LeftMargin *= factor;
            reportPage.RightMargin *= factor;
            reportPage.TopMargin *= factor;
            reportPage.BottomMargin *= factor;
            reportPage.Columns.Width *= factor;

            // An index loop is used because a foreach iteration variable cannot be assigned to
            // write back each position.
            for (int i = 0; i < reportPage.Columns.Positions.Count; i++) {
                reportPage.Columns.Positions[i] *= factor;
            }

            // The whole scaling is committed under one action label, then drawn.
            surface.CommitChange(UiStrings.ScalePageAction());
            surface.Redraw();
        }

        /// <summary>
        /// Процедура, которая устанавливает заданный масштаб штрих-кодам с автоматическим размером
        /// </summary>
        public void ScaleBarcodes(float zoom) {
            FastReport.ReportPage reportPage = page as FastReport.ReportPage;
            if (reportPage == null) return;

            // AllObjects covers the objects on the whole page, not just its direct children.
            foreach (FastReport.Base reportObject in reportPage.AllObjects) {
                FastReport.Barcode.BarcodeObject barcode = reportObject as FastReport.Barcode.BarcodeObject;

                if (barcode != null) {
                    // Only barcodes with AutoSize get the new Zoom. Others keep their zoom, yet
                    // the change is still committed and redrawn.
                    if (barcode.AutoSize) {
                        barcode.Zoom = zoom;
                    }
                }
            }

            surface.CommitChange(UiStrings.ScaleBarcodesAction());
            surface.Redraw();
        }

        /// <summary>
        /// Класс для сохранения и возвращения атрибутов страниц.
        /// </summary>
        internal class CPageMemorySerializer : SnapHelper.MemorySerializer {
            /// <summary>
            /// X - смещение начала отчета на странице.
            /// </summary>
            public float TransformX { get; set; } = 0;

            /// <summary>
            /// Y - смещение начала отчета на странице.
            /// </summary>
            public float TransformY { get; set; } = 0;

            /// <summary>
            /// Масштаб отчета на странице.
            /// </summary>
            public float TransformScale { get; set; } = 1;
            /// <summary>
            /// The parameterless constructor keeps the defaults 0, 0 and 1, the same values the
            /// adapter starts with.
            /// </summary>
            public CPageMemorySerializer() { }

            /// <summary>
            /// Конструктор для сохранения атрибутов указанной страницы.
            /// </summary>
            public CPageMemorySerializer(ReportPageAdapter page) {
                // The snapshot is keyed to the page's GUID, with the adapter's runtime type name,
                // for example "ReportPageAdapter", as its data type.
                ObjectID = page.Page().GetObjectGUID();
                ObjectDataType = page.GetType().Name;

                // The offsets and scale are copied by value at construction, so later changes to
                // the adapter do not alter this snapshot.
                TransformX = page.TransformX3();
                TransformY = page.TransformY2();
                TransformScale = page.TransformScale3();
            }
        }
    }
}
