/*
 * Lets the report designer edit a table on its design surface with the mouse. It hit-tests the
 * pointer against a move icon, against row and column rulers to the left of and above the table,
 * against row and column borders, and against the cells. Each hit becomes a cursor, a selection, a
 * table move, a whole-table resize or a live row or column border drag. A gesture runs
 * OnMouseDown, then OnMouseMove, then OnMouseUp, and the flags Moving, IsResizing and ActiveHandle
 * carry it between those calls, where ResizeHandle.Left means no handle; OnMouseUp commits one
 * undoable change and clears all three. resizedObject and currentHitZone remember the hovered or
 * dragged row or column so that painting can draw a blue guide on that border; Draw also paints a
 * dotted grid on cell edges that have no border, the selection squares and the move icon.
 */
using App.Export;
using App.Connections;
using ColumnDesigner;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Designer;
using FastReport;
using FastReport.Table;
using System.Collections.ObjectModel;
using FastReport.Utils;
using Resources;

namespace App.Designer.Objects {
	/// <summary>
	/// Selection tool bound to one table design object held in DesignObject; the icon bitmaps and
	/// cursors are static, so every instance shares them.
	/// </summary>
	internal class TableEditor : SelectionTool {
		#region Private Fields

		/// <summary>
		/// Loaded by the first constructor call that finds it null and reused by every later
		/// instance.
		/// </summary>
		private static Bitmap moveImage;
    private static Bitmap columnResizeImage;
    private static Bitmap rowResizeImage;
    /// <summary>
    /// Built from the resize images; hovering a ruler border shows one of the two, swapped when the
    /// surface is rotated by 90 or 270 degrees.
    /// </summary>
    private static Cursor columnResizeCursor;
		private static Cursor rowResizeCursor;

		#endregion

    #region Private Properties

    /// <summary>
    /// Side of the square move icon in view pixels, used both to draw moveImage and to size the
    /// Move hit box, so the two always line up.
    /// </summary>
    private float GetIconSize() => 16 * 1;   // "* 1" из ClassicDesigner, означающей scale изображения, чтобы не переделывать вычисления

    #endregion

    #region Protected Fields

    /// <summary>
    /// True from BeginSplit until OnMouseUp, while a row or column border is being dragged; it
    /// routes OnMouseMove to UpdateSplit instead of moving or handle dragging.
    /// </summary>
    protected bool IsResizing = false;

    #endregion

    #region Private Fields

    /// <summary>
    /// Row or column object under the pointer on a ruler or border. OnMouseMove sets it while
    /// merely hovering, so it can name a hovered border and not a dragged one. BeginSplit and
    /// UpdateSplit read and change its size, ForEachCell compares it to find where to draw the blue
    /// guide, and OnMouseUp picks the undo text from its type.
    /// </summary>
    private IReportComponent resizedObject = null;

    #endregion

    #region Private Enums

    /// <summary>
    /// Result of HitTest, which checks in this order: the Move icon, then each row (RowResize,
    /// RowSelect, RowSplit), then each column (ColumnResize, ColumnSelect, ColumnSplit), then the
    /// cells (ChildSelect), and otherwise None.
    /// </summary>
    private enum HitZone {
			None,
			ColumnSelect,
			RowSelect,
			ChildSelect,
			/// <summary>
			/// Split zones are borders inside the table body and start a drag; resize zones are
			/// borders on the ruler strip outside the table and act at once through the owner table
			/// on mouse down.
			/// </summary>
			ColumnSplit,
			RowSplit,
			ColumnResize,
			RowResize,
			Move
		}

		#endregion

		#region Private Delegates

		/// <summary>
		/// Per-cell painter invoked by ForEachCell or ForEachCellRightToLeft with the cell's view
		/// and its grid row and column; the traversal sets the TableCell's Left and Top before the
		/// call, so the callback can read them.
		/// </summary>
		private delegate void CellPaintCallback(Graphics graphics, float scaleX, float scaleY, TableCellView cell, int rowIndex, int columnIndex);

		#endregion

		#region Private Fields

		/// <summary>
		/// Zone found by the last OnMouseMove hit test; ForEachCell uses it to decide whether to
		/// paint the blue resize line.
		/// </summary>
		private HitZone currentHitZone = HitZone.None;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Binds the tool to its table and loads the shared icons on first use. Each resize cursor
		/// is created from its image with the values 8 and 16 only inside the branch that loads
		/// that image, so it is built once per process along with it.
		/// </summary>
		public TableEditor(IReportComponent component) {
			DesignObject = component;

			if (moveImage == null) {
				moveImage = FastReport.Utils.Res.GetImage(UiStrings.TableMoveIcon());
			}

			if (columnResizeImage == null) {
				columnResizeImage = FastReport.Utils.Res.GetImage(UiStrings.ColumnResizeIcon());
        columnResizeCursor = SnapHelper.CreateCursor(columnResizeImage, 8, 16);
			}

			if (rowResizeImage == null) {
				rowResizeImage = FastReport.Utils.Res.GetImage(UiStrings.RowResizeIcon());
        rowResizeCursor = SnapHelper.CreateCursor(rowResizeImage, 8, 16);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The table's selection list holds ColumnCount column objects first and then one row
		/// object per row, so row r is at index r + ColumnCount, and the row's own list holds its
		/// cells by column. With 3 columns, cell (1, 2) is entry 4 of the table list, item 2 of
		/// that row.
		/// </summary>
		private TableCellView GetCell(int rowIndex, int columnIndex) {
			TableDesigner table = DesignObject as TableDesigner;
      TableBase tableBase = DesignObject.GetComponent() as TableBase;
			TableRowObject row = table.GetSelection()[rowIndex + tableBase.ColumnCount] as TableRowObject;
			return row.GetSelection()[columnIndex] as TableCellView;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reports whether the pointer belongs to this table: either the canvas handle test hits,
		/// or the table is primary and a handle other than Left is under the pointer, or the table
		/// or a child is primary and HitTest finds any zone.
		/// </summary>
		public override bool IsInSelection(TaggedMouseEventArgs args) {
			DesignSurface surface = DesignObject.GetSurface();

			if (DesignObject.GetCanvas().IsOverHandle(args.X, args.Y, false)) {
				return true;
			}

			if (surface.GetPrimarySelection() == DesignObject) {
        ResizeHandle handle = DesignObject.GetCanvas().HitTestHandle(args.X, args.Y, false);
				if (handle != ResizeHandle.Left) {
					return true;
				}
			}

			// The zone test runs only while the table itself or something it can contain is the
			// primary selection, so an unselected table answers only through the canvas test
			// above.
			if (surface.GetPrimarySelection() == DesignObject || surface.GetPrimarySelection() is IReportComponent && DesignObject.CanContain((IReportComponent) surface.GetPrimarySelection())) {
        IReportComponent hitObject = null;
				HitZone zone = this.HitTest(args.X, args.Y, false, ref hitObject);
				if (zone != HitZone.None) {
          return true;
        }
      }

			return false;
		}

		/// <summary>
		/// True only when something is primary and every selected object is this table or something
		/// it can contain; with no primary selection the answer is false even though nothing
		/// foreign is selected.
		/// </summary>
		public override bool IsEmpty() {
			DesignSurface surface = DesignObject.GetSurface();
	    
	    if (surface.GetPrimarySelection() == null)
	      return false;

	    foreach (IReportComponent selectedObject in surface.GetSelectedObjects()) {
	      if (selectedObject != DesignObject && !DesignObject.CanContain(selectedObject))
	        return false;
	    }

	    return true;
		}

		/// <summary>
		/// Starts a gesture and returns true when the click was consumed. Order matters: a selected
		/// cell that accepts the click keeps it; then a left-button handle hit starts a whole-table
		/// resize; otherwise the hit zone chooses between move, select, split or ruler resize. An
		/// unselected table can only be selected by a click inside its box.
		/// </summary>
		public override bool OnMouseDown(TaggedMouseEventArgs args) {
			DesignSurface surface = DesignObject.GetSurface();
			TableDesigner table = DesignObject as TableDesigner;
      
      // A read-only table ignores the click entirely, so none of the branches below can change it.
      if (table.IsReadOnly())
        return false;
      
      // A selected cell of this table gets the first chance at the click; when it accepts, the
      // table starts no gesture of its own.
      if (surface.GetPrimarySelection() != null && surface.GetPrimarySelection() is TableCellView && table.CanContain((IReportComponent) surface.GetPrimarySelection())) {
        TableCellView cell = (TableCellView) surface.GetPrimarySelection();
        if (cell.CanSelect(args)) {
          return true;
        }
      }
      
      if (args.Button == MouseButtons.Left ||
          args.Button == MouseButtons.Right) {
        if (surface.GetPrimarySelection() == DesignObject || surface.GetPrimarySelection() is IReportComponent && table.CanContain((IReportComponent) surface.GetPrimarySelection())) {
          // Check resizing
          if (args.Button == MouseButtons.Left) {
            // ActiveHandle stays set until OnMouseUp, which then calls EndResize; meanwhile
            // OnMouseMove sends every move to ResizeTo.
            ActiveHandle = HitTestHandle(args.X, args.Y, false);
            if (ActiveHandle != ResizeHandle.Left) {
              BeginResize(ActiveHandle, args.X, args.Y, false);
              return true;
            }
          }
          
          IReportComponent hitObject = null;
          HitZone zone = this.HitTest(args.X, args.Y, false, ref hitObject);

          if (zone == HitZone.Move) {
            if (args.Button == MouseButtons.Left) {
              // Move table
              BeginMove(args.X, args.Y, false);
              // Moving routes later OnMouseMove calls to MoveTo and makes OnMouseUp call EndMove
              // and commit a move step. A right click on the icon starts nothing and falls through
              // to return false.
              Moving = true;
              return true;
            }
          } else if (zone == HitZone.RowSelect) {
            // Select row
            surface.SelectComponent((IComponentHost) hitObject);
            return true;
          } else if (zone == HitZone.ColumnSelect) {
            // Select column
            surface.SelectComponent((IComponentHost) hitObject);
            return true;
          } else if (zone == HitZone.ChildSelect) {
            // Select cell
            surface.SelectComponent((IComponentHost) hitObject);
            return true;
          } else if (zone == HitZone.RowSplit) {
            // Split row
            if (args.Button == MouseButtons.Left) {
              // Remembers the dragged row so BeginSplit can record its starting size and
              // UpdateSplit can change its Height live.
              resizedObject = hitObject;
              this.BeginSplit(args.X, args.Y, false);
              return true;
            }
          } else if (zone == HitZone.ColumnSplit) {
            // Split column
            if (args.Button == MouseButtons.Left) {
              resizedObject = hitObject;
              this.BeginSplit(args.X, args.Y, false);
              return true;
            }
          } else if (zone == HitZone.RowResize) {
            // Row resize
            if (args.Button == MouseButtons.Left) {
              resizedObject = hitObject;
              // The ruler resize acts at once on mouse down through the owner table's ResizeRow;
              // only when that reports a change is the layout updated, the view repainted and an
              // undo step committed. Otherwise the click falls through and the method returns
              // false.
              TableDesigner ownerTable = TableDesigner.FromChild(hitObject);
              if (ownerTable != null) {
                if (ownerTable.ResizeRow(hitObject, true)) {
                  ownerTable.GetSurface().UpdateLayout();
                  ownerTable.GetSurface().RefreshView();
                  ownerTable.GetSurface().CommitChange(UiStrings.RowResized());
                  return true;
                }
              }
            }
          } else if (zone == HitZone.ColumnResize) {
            // Column resize
            if (args.Button == MouseButtons.Left) {
              resizedObject = hitObject;
              TableDesigner ownerTable = TableDesigner.FromChild(resizedObject);
              if (ownerTable != null) {
                if (ownerTable.ResizeColumn(resizedObject, true)) {
                  ownerTable.GetSurface().UpdateLayout();
                  ownerTable.GetSurface().RefreshView();
                  ownerTable.GetSurface().CommitChange(UiStrings.ColumnResized());
                  return true;
                }
              }
            }
          } else {
            // Zone None: the pointer is over the selected table but on nothing it handles, so the
            // click is left to others.
            return false;
          }
        } else {
          // When neither the table nor a child is selected, a click inside the table's box selects
          // it; without Ctrl the previous selection is cleared first.
          if (IsOverHandle(args.X, args.Y, false)) {
            if (!(Control.ModifierKeys == Keys.Control)) {
              surface.ClearSelection();
            }

            surface.SelectObject(DesignObject);
            // With Ctrl held and a component already primary, the table is only added to the
            // selection list and does not become the selected component.
            if (Control.ModifierKeys == Keys.Control) {
              if (surface.GetPrimarySelection() == null || !(surface.GetPrimarySelection() is IReportComponent)) {
                surface.SelectComponent((IComponentHost) DesignObject);
              } else {
                return true;
              }
            } else {
              surface.SelectComponent((IComponentHost) DesignObject);
            }

            return true;
          }
        }
			}

			return false;
		}

		/// <summary>
		/// Has two modes. With no gesture in progress it only sets the cursor for what is under the
		/// pointer and records the hover zone. During a gesture it applies the move, border drag or
		/// handle resize and repaints.
		/// </summary>
		public override bool OnMouseMove(TaggedMouseEventArgs args) {
			DesignSurface surface = DesignObject.GetSurface();
			TableDesigner table = DesignObject as TableDesigner;
	    
	    if (table.IsReadOnly())
				return false;

      if (ActiveHandle == ResizeHandle.Left && !Moving && !IsResizing) {
        if (surface.GetPrimarySelection() == DesignObject || surface.GetPrimarySelection() is IReportComponent && table.CanContain((IReportComponent) surface.GetPrimarySelection())) {
			    // Handle cursors are offered only when at most one object is selected; with a
			    // multi-selection the zones below decide the cursor.
			    if (surface.GetSelectedObjects().Count < 2) {
            ResizeHandle handle = HitTestHandle(args.X, args.Y, false);
            // The cursor is fixed per pair of handle values; for example TopLeft and Top both show
            // SizeNWSE, and TopEdge and BottomEdge both show SizeWE.
            if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.Top) {
              surface.SetCursor(Cursors.SizeNWSE);
              return true;
            }

            if (handle == ResizeHandle.RightEdge || handle == ResizeHandle.Right) {
              surface.SetCursor(Cursors.SizeNESW);
              return true;
            }

            if (handle == ResizeHandle.TopEdge || handle == ResizeHandle.BottomEdge) {
              surface.SetCursor(Cursors.SizeWE);
              return true;
            }

            if (handle == ResizeHandle.Bottom || handle == ResizeHandle.Center) {
              surface.SetCursor(Cursors.SizeNS);
              return true;
            }
          }

          IReportComponent hitObject = null;
          HitZone zone = this.HitTest(args.X, args.Y, false, ref hitObject);
          // Stored for painting: ForEachCell draws the blue guide only when this is RowResize or
          // ColumnResize.
          currentHitZone = zone;
          // When this table is primary with two or more selected objects, any zone shows the move
          // cursor in place of its own.
          if (surface.GetPrimarySelection() == DesignObject && surface.GetSelectedObjects().Count >= 2 && zone != HitZone.None) {
            // We have multi-selection of cells in table
            surface.SetCursor(Cursors.SizeAll);
            return true;
          } else if (zone == HitZone.Move) {
            surface.SetCursor(Cursors.SizeAll);
            return true;
          } else if (zone == HitZone.RowSelect) {
            // Select cursors follow the surface rotation; at 0 degrees the row ruler shows PanEast
            // and the column ruler PanSouth. Any rotation other than 0, 90, 180 or 270 leaves the
            // cursor as it was.
            if (surface.GetRotation() == 0) {
              surface.SetCursor(Cursors.PanEast);
            }
					    else if (surface.GetRotation() == 90) {
              surface.SetCursor(Cursors.PanSouth);
            }
					    else if (surface.GetRotation() == 180) {
              surface.SetCursor(Cursors.PanWest);
            }
					    else if (surface.GetRotation() == 270) {
              surface.SetCursor(Cursors.PanNorth);
            }

            return true;
          } else if (zone == HitZone.ColumnSelect) {
            if (surface.GetRotation() == 0) {
              surface.SetCursor(Cursors.PanSouth);
            }
					    else if (surface.GetRotation() == 90) {
              surface.SetCursor(Cursors.PanWest);
            }
					    else if (surface.GetRotation() == 180) {
              surface.SetCursor(Cursors.PanNorth);
            }
					    else if (surface.GetRotation() == 270) {
              surface.SetCursor(Cursors.PanEast);
            }

            return true;
          } else if (zone == HitZone.ChildSelect) {
            surface.SetCursor(Cursors.Default);
            return true;
          } else if (zone == HitZone.ColumnSplit) {
            surface.SetCursor(Cursors.VSplit);
            return true;
          } else if (zone == HitZone.RowSplit) {
            surface.SetCursor(Cursors.HSplit);
            return true;
          } else if (zone == HitZone.ColumnResize) {
            // At rotations other than 0 and 180 the column and row resize cursors are swapped.
            if (surface.GetRotation() == 0 || surface.GetRotation() == 180) {
              surface.SetCursor(columnResizeCursor);
            } else {
              surface.SetCursor(rowResizeCursor);
            }
  
            // Hovering already sets resizedObject and repaints, so the blue guide follows the
            // pointer before any button is pressed.
            resizedObject = hitObject;
            surface.RefreshView();
            return true;
          } else if (zone == HitZone.RowResize) {
            if (surface.GetRotation() == 0 || surface.GetRotation() == 180) {
              surface.SetCursor(rowResizeCursor);
            } else {
              surface.SetCursor(columnResizeCursor);
            }

            resizedObject = hitObject;
            surface.RefreshView();
            return true;
          }
        } else if (surface.GetSelectedObjects().Count > 1 && surface.GetSelectedObjects().Contains(DesignObject)) { //в случае если происходит множественное выделение таблиц, указываем им Cursors.SizeAll, на случай если таблицы пересекаются, т.к метод HitTest выше не возвращает HitZone.Move, так как проверяет только ту таблицу над которой находится курсор 
          IReportComponent hitObject = null;
          HitZone zone = HitTest(args.X, args.Y, false, ref hitObject);

          if (zone != HitZone.None) {
            surface.SetCursor(Cursors.SizeAll);
            return true;
          }
        }

        return false;
			} else {
        // During a gesture only one action runs, in priority order: move, border drag, then handle
        // resize. The view is repainted even when none of them applies.
        if (surface.GetPrimarySelection() == DesignObject || surface.GetPrimarySelection() is IReportComponent && table.CanContain((IReportComponent) surface.GetPrimarySelection())) {
					if (Moving) {
              MoveTo(args.X, args.Y, false, true);
					} else if (IsResizing) {
              UpdateSplit(args.X, args.Y, false);
					} else if (ActiveHandle != ResizeHandle.Left) {
              ResizeTo(ActiveHandle, args.X, args.Y, false);
					}

          surface.RefreshView();
          return true;
        } else {
          return false;
        }
			}
		}

		/// <summary>
		/// Ends the gesture: commits one undo entry named for what was done, or shows the context
		/// menu on a right click with no gesture, then clears Moving, ActiveHandle and IsResizing
		/// so the next OnMouseMove is a hover again.
		/// </summary>
		public override bool OnMouseUp(TaggedMouseEventArgs args) {
			DesignSurface surface = DesignObject.GetSurface();
  		TableDesigner table = DesignObject as TableDesigner;

      if (surface.GetPrimarySelection() == DesignObject || surface.GetPrimarySelection() is IReportComponent && table.CanContain((IReportComponent) surface.GetPrimarySelection())) {
        if (Moving) {
          this.EndMove(args.X, args.Y, false);
          surface.CommitChange(UiStrings.TableMoved());
        } else if (!IsResizing) {
          if (ActiveHandle != ResizeHandle.Left) {
            EndResize(ActiveHandle, args.X, args.Y, false);
            surface.CommitChange(UiStrings.TableResized());
          } else {
            // A click without a drag and without a handle shows the context menu of whatever is
            // primary, the table or one of its children, at the pointer.
            if (args.Button == MouseButtons.Right) {
              ColumnMenu menu = ((IReportComponent) surface.GetPrimarySelection()).GetContextMenu();
              menu.Show(surface.GetControl(), new Point(args.PointX, args.PointY));
            }
          }
        } else {
          // A border drag already changed the size live in UpdateSplit, so only the undo step is
          // recorded here, named for a row or a column by the type of resizedObject.
          surface.CommitChange(resizedObject is TableRowObject ? UiStrings.RowResized() : UiStrings.ColumnResized());
        }

        Moving = false;
        ActiveHandle = ResizeHandle.Left;
        IsResizing = false;
        return true;
      } else {
        return false;
      }
		}

		/// <summary>
		/// Tests the whole table rectangle rather than individual handles: the top-left and
		/// bottom-right corners are mapped to view space unless noTransform is set, and the point
		/// must lie between them, edges included.
		/// </summary>
		public override bool IsOverHandle(float x, float y, bool noTransform) {
      float left = -1f;
      float top = -1f;
      float width = -1f;
      float height = -1f;
      DesignSurface surface = DesignObject.GetSurface();

      left = DesignObject.GetComponent().Left;
      top = DesignObject.GetComponent().Top;
      width = DesignObject.GetComponent().Width;
      height = DesignObject.GetComponent().Height;

      PointF[] points = new PointF[]
      {
        new PointF(left, top),
        new PointF(left + width, top + height)
      };

      if (!noTransform) {
        Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
        matrix.TransformPoints(points);
      }

      if (x >= points[0].X && x <= points[1].X && y >= points[0].Y && y <= points[1].Y) {
        return true;
      }

      return false;
		}

		/// <summary>
		/// Maps the view point into table-local units with the inverted transform, then checks the
		/// zones in a fixed order and returns the first hit. hitObject is set to the row, column or
		/// cell involved, and stays null for Move and None.
		/// </summary>
		private HitZone HitTest(float x, float y, bool noTransform, ref IReportComponent hitObject) {
      float left = -1f;
      float top = -1f;
      float width = -1f;
      float height = -1f;
	    hitObject = null;
	    DesignSurface surface = DesignObject.GetSurface();
	    TableDesigner table = (TableDesigner) DesignObject;
      left = DesignObject.GetComponent().Left;
      top = DesignObject.GetComponent().Top;
      width = DesignObject.GetComponent().Width;
      height = DesignObject.GetComponent().Height;
      TableBase tableBase = (TableBase) DesignObject.GetComponent();

      // A second point one pixel away gives, after the inverse transform, the size of one view
      // pixel in table units, so the ruler width and the border tolerance stay constant on screen
      // at any zoom.
      PointF[] points = new PointF[]
      {
        new PointF(x, y),
        new PointF(x + 1, y + 1),
      };

      // The icon anchor is in table units and is mapped forward to view space, because the icon
      // box is compared with the raw view x and y.
      PointF[] iconPoints = new PointF[]
      {
        new PointF(left + 10, top)
      };

      if (!noTransform) {
        Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
        matrix.TransformPoints(iconPoints);
        // The same matrix serves both directions, so it is inverted only after the icon point has
        // been transformed forward.
        matrix.Invert();
        matrix.TransformPoints(points);
      }

      float localX = (points[0].X - left);
      float localY = (points[0].Y - top);
      // rulerSize is negative because the rulers sit in the strip left of and above the table,
      // where local coordinates fall below zero. At zoom 2 one pixel is 0.5 units, so the ruler
      // spans -6 to 0 units and the tolerance is 3 units.
      float rulerSize = -12f * (points[1].X - points[0].X);
      float tolerance = 6f * (points[1].X - points[0].X);
      float iconLeft = iconPoints[0].X;
      // The icon box starts 10 units right of the table's left edge and 5 pixels above its top,
      // the same place where Draw puts moveImage.
      float iconTop = iconPoints[0].Y - 5;
      float iconRight = iconLeft + GetIconSize();
      float iconBottom = iconTop + GetIconSize();
      if (x >= iconLeft && x <= iconRight && y >= iconTop &&
          y <= iconBottom && !(DesignObject.GetComponent() as TableBase).HasRestriction(FastReport.Restrictions.DontMove)) {
        return HitZone.Move;
      }

      float rowOffset = 0f;
      // Rows are scanned top-down with rowOffset as the running top. The border test comes before
      // the body test, so a point near a row's bottom edge is a resize or split, not a select.
      // With rows 20 and 30 high and tolerance 3, localY 18 falls in 17..23 and hits row 0's
      // border.
      for (int i = 0; i < tableBase.Rows.Count; i++) {
        float rowHeight = tableBase.Rows[i].Height;
        // Left ruler strip, from rulerSize up to and including zero; here the border needs the
        // table to allow modification, and any other point in the row's span selects the row.
        if (localX <= 0f && localX >= rulerSize) {
          if (localY >= rowOffset + rowHeight - tolerance &&
              localY <= rowOffset + rowHeight + tolerance &&
              !(DesignObject.GetComponent() as TableBase).HasRestriction(FastReport.Restrictions.DontModify)) {
            hitObject = table.GetSelection()[tableBase.ColumnCount + i];
            return HitZone.RowResize;
          }

          if (localY >= rowOffset && localY <= rowOffset + rowHeight) {
            hitObject = table.GetSelection()[tableBase.ColumnCount + i];
            return HitZone.RowSelect;
          }
        } else if (localX > 0f && localX < width) { //"<= width" использовала при котором получала HitZone.ChildSelect, даже при уменьшении ячейк явлением этом не является.
          if (localY >= rowOffset + rowHeight - tolerance &&
              localY <= rowOffset + rowHeight + tolerance &&
              !(DesignObject.GetComponent() as TableBase).HasRestriction(FastReport.Restrictions.DontResize)) {
            hitObject = table.GetSelection()[tableBase.ColumnCount + i];
            return HitZone.RowSplit;
          }
        }

        rowOffset += rowHeight;
      }

      float columnOffset = 0f;
      // Columns repeat the same scan on the top ruler, taking the column objects from the first
      // ColumnCount entries of the selection list.
      for (int j = 0; j < tableBase.Columns.Count; j++) {
        float columnWidth = tableBase.Columns[j].Width;
        if (localY <= 0f && localY >= rulerSize) {
          if (localX >= columnOffset + columnWidth - tolerance &&
              localX <= columnOffset + columnWidth + tolerance &&
              !(DesignObject.GetComponent() as TableBase).HasRestriction(FastReport.Restrictions.DontModify)) {
            hitObject = table.GetSelection()[j];
            return HitZone.ColumnResize;
          }

          if (localX >= columnOffset && localX <= columnOffset + columnWidth) {
            hitObject = table.GetSelection()[j];
            return HitZone.ColumnSelect;
          }
        } else if (localY > 0f && localY < height) { //"<= Height" использовала при котором получала HitZone.ChildSelect, даже при уменьшении ячейки явлением этом не является.
          if (localX >= columnOffset + columnWidth - tolerance &&
              localX <= columnOffset + columnWidth + tolerance &&
              !(DesignObject.GetComponent() as TableBase).HasRestriction(FastReport.Restrictions.DontResize)) {
            hitObject = table.GetSelection()[j];
            return HitZone.ColumnSplit;
          }
        }

        columnOffset += columnWidth;
      }

      // Cells are tried only when no ruler or border matched, each through its own canvas test, in
      // the order of rows and cells in the selection lists.
      List<IReportComponent> childObjects = ((IDesignObject) DesignObject).GetSelection();
      foreach (IReportComponent item in childObjects) {
        if (item is TableRowObject) {
          List<IReportComponent> secondLevelObjects = ((TableRowObject) item).GetSelection();
          foreach (IReportComponent subItem in secondLevelObjects) {
            if (subItem.GetCanvas().IsOverHandle(x, y, noTransform)) {
              hitObject = subItem;
              return HitZone.ChildSelect;
            }
          }
        }
      }

      return HitZone.None;
		}

		/// <summary>
		/// Records the dragged row or column's current width and height and the pointer start;
		/// UpdateSplit adds the pointer delta to these starting sizes. IsResizing keeps the drag
		/// alive until OnMouseUp.
		/// </summary>
		private void BeginSplit(float x, float y, bool noTransform) {
		  DragStarted = false;
	    IsResizing = true;
      StartLeft = 0f;
      StartTop = 0f;
		  StartWidth = resizedObject.GetComponent().Width;
      StartHeight = resizedObject.GetComponent().Height;
      DragStartX = x;
      DragStartY = y;
    }

		/// <summary>
		/// Converts the start point and the current pointer to table units and adds the delta to
		/// the starting size. The result goes to the column's Width or the row's Height, and the
		/// other dimension is discarded.
		/// </summary>
		private void UpdateSplit(float x, float y, bool noTransform) {
      DesignSurface surface = DesignObject.GetSurface();

      PointF[] points = new PointF[]
      {
        new PointF(DragStartX, DragStartY),
        new PointF(x, y)
      };

      if (!noTransform) {
        Matrix matrix = surface.GetTransform(DesignObject.GetNode(), false);
        matrix.Invert();
        matrix.TransformPoints(points);
      }

      float dx = points[1].X - points[0].X;
      float dy = points[1].Y - points[0].Y;
      float scaleX = 1f;
      float scaleY = 1f;
	    // When the new width or height would fall below 5, the delta is recomputed from GetScale()
	    // or from GetMinimumWidth() respectively.
	    if (StartWidth + dx * scaleX < 5) {
        dx = (GetScale() - StartWidth) * scaleX;
      }

      if (StartHeight + dy * scaleY < 5) {
        dy = (GetMinimumWidth() - StartHeight) * scaleY;
      }

      if (resizedObject is TableRowObject) {  //если происходит изменение высоты строки то отслеживаем, чтобы она не вышла за границы таблици.
        TableDesigner table = DesignObject as TableDesigner; 
        TableObject tableObject = table.GetComponent() as TableObject;   
        //считаем высоту таблицы на этой линии
        float tableYHeight = tableObject.Top;
        for (int numRow = 0; numRow < tableObject.RowCount; numRow++)   //Счмтаем высоту всех строк таблице, кроме той которую изменяем
        {
          if (resizedObject.GetComponent() != tableObject.Rows[numRow])
          {
            tableYHeight = tableYHeight + tableObject.Rows[numRow].Height;
          }
        }
        
        // Example: table top 10, other rows summing to 40, start height 20, band height 80. A drag
        // of dy = 30 gives 100, so dy is cut to 80 - 70 = 10 and the row ends up 30 high.
        float finalHeigh = tableYHeight + StartHeight + dy;
        BandNode page = DesignObject.GetNode();
        if (finalHeigh > page.GetBand().Height)             //если таблица выходит за границы вычисляем значения высоты строки для вставки
        {
          dy = page.GetBand().Height - (tableYHeight + StartHeight);
        }
      }
      float width = StartWidth + dx;
      float height = StartHeight + dy;

	    if (resizedObject is TableColumnDesigner) {
        resizedObject.GetComponent().Width = width;
	    } else if (resizedObject is TableRowObject) {
        resizedObject.GetComponent().Height = height;
	    }
		}

		/// <summary>
		/// Whole-table resize while a handle is dragged. The pointer delta, in table units, moves
		/// the edges named by the handle away from the Start values. The moved edge pair is
		/// snapped, and the result is clamped to the band before SetBandLeft, SetBandTop and
		/// SetSize.
		/// </summary>
		public override void ResizeTo(ResizeHandle handle, float x, float y, bool noTransform) {
      DesignSurface surface = this.DesignObject.GetSurface();
      PointF[] points = new PointF[]
      {
        new PointF(DragStartX, DragStartY),
        new PointF(x, y)
      };
      if (!noTransform) {
        Matrix matrix = surface.GetTransform(this.DesignObject.GetNode(), false);
        matrix.Invert();
        matrix.TransformPoints(points);
      }

      float dx = (points[1].X - points[0].X);
      float dy = (points[1].Y - points[0].Y);
      float ignored = 0f;
      bool controlPressed = false;
	  	// The Ctrl state is passed to the snapper for every edge pair below.
	  	if ((Control.ModifierKeys & Keys.Control) == Keys.Control) {
        controlPressed = true;
      }

		  // Only when IsDirty is true are the deltas clamped, so the width cannot go under
		  // GetScale() and the height under GetMinimumWidth(). directionX and directionY are -1
		  // for handles that move the left or top edge, since there a positive delta shrinks the
		  // table.
		  if (this.IsDirty()) {
			  float directionX = 1f;//dx, dy * scale= насколько она сжимается или растягивается за  курсором
			  float directionY = 1f;
			  if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.RightEdge) {
          directionX = -1f;
			  }

			  if (handle == ResizeHandle.TopLeft || handle == ResizeHandle.Right) {
          directionY = -1f;
			  }

        if (this.StartWidth + dx * directionX < this.GetScale()) {
          dx = (this.GetScale() - this.StartWidth) * directionX;
        }

        if (this.StartHeight + dy * directionY < this.GetMinimumWidth()) {
          dy = (this.GetMinimumWidth() - this.StartHeight) * directionY;
        }
      }

      // Edges the handle does not touch keep the table's current band position and size.
      float newLeft = this.DesignObject.GetBandLeft();
      float newTop = this.DesignObject.GetBandTop();
      float newRight = this.DesignObject.GetBandLeft() + this.DesignObject.GetComponent().Width;
      float newBottom = this.DesignObject.GetBandTop() + this.DesignObject.GetComponent().Height;
      // Handle to edges: TopLeft moves left and top, Right moves right and top, RightEdge left and
      // bottom, Top right and bottom, TopEdge left, Bottom top, BottomEdge right, Center bottom.
      // The unused snap coordinate goes to ignored.
      if (handle == ResizeHandle.TopLeft) {
        newLeft = this.StartLeft + dx;
        newTop = this.StartTop + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newLeft, ref newTop);
		  } else if (handle == ResizeHandle.Right) {
        newRight = this.StartLeft + this.StartWidth + dx;
        newTop = this.StartTop + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newRight, ref newTop);
		  } else if (handle == ResizeHandle.RightEdge) {
        newLeft = this.StartLeft + dx;
        newBottom = this.StartTop + this.StartHeight + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newLeft, ref newBottom);
		  } else if (handle == ResizeHandle.Top) {
        newRight = this.StartLeft + this.StartWidth + dx;
        newBottom = this.StartTop + this.StartHeight + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newRight, ref newBottom);
		  } else if (handle == ResizeHandle.TopEdge) {
        newLeft = this.StartLeft + dx;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newLeft, ref ignored);
		  } else if (handle == ResizeHandle.Bottom) {
        newTop = this.StartTop + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref ignored, ref newTop);
		  } else if (handle == ResizeHandle.BottomEdge) {
        newRight = this.StartLeft + this.StartWidth + dx;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref newRight, ref ignored);
		  } else if (handle == ResizeHandle.Center) {
        newBottom = this.StartTop + this.StartHeight + dy;
				SnapHelper.GetInstance().Snap(surface, controlPressed, ref ignored, ref newBottom);
    }

      BandNode page = this.DesignObject.GetNode();
      // The top is kept at or below the band's top and the bottom within the band height; the left
      // and right edges are not clamped.
      if (newTop < 0) 
      {
         newTop = 0;
      }

      if (newBottom > page.GetBand().Height) 
      {
        newBottom = page.GetBand().Height;
      }

      this.DesignObject.SetBandLeft(newLeft);
      this.DesignObject.SetBandTop(newTop);
      ((TableDesigner) this.DesignObject).SetSize(newRight - newLeft, newBottom - newTop);
		}

		/// <summary>
		/// Walks rows top-down and columns left to right, storing each cell's offset inside the
		/// table into its Left and Top. It calls the callback for cells not covered by another
		/// cell's span that are printable when printing, and also paints the blue guide for a
		/// hovered resize border.
		/// </summary>
		private void ForEachCell(Graphics graphics, float scaleX, float scaleY, CellPaintCallback callback) {
      TableBase tableBase = (TableBase) DesignObject.GetComponent();
      float left = 0f;
			for (int i = 0; i < tableBase.Rows.Count; i++) {        
        float cellLeft = 0f;
        float height = tableBase.Rows[i].Height;
				// Blue bar 4 pixels thick, centred on the bottom edge of the hovered row and as
				// wide as the table, in view pixels.
				if (currentHitZone == HitZone.RowResize &&
						resizedObject != null &&
						resizedObject.GetComponent() == tableBase.Rows[i]) {

          SolidBrush brush = new SolidBrush(Color.Blue);
          graphics.FillRectangle(brush, (DesignObject.GetComponent().Left * scaleX), ((DesignObject.GetComponent().Top + left + height) * scaleY) - 2, DesignObject.GetComponent().Width * scaleX, 4);
        }

				for (int j = 0; j < tableBase.Columns.Count; j++) {
          TableCell tableCell = tableBase[j, i];
          float columnWidth = tableBase.Columns[j].Width;
          TableCellView cell = this.GetCell(i, j);

          // The column guide is drawn only once, while on the first row, and spans the whole table
          // height.
          if (i == 0 &&
				  		currentHitZone == HitZone.ColumnResize &&
				  		resizedObject != null &&
				  		resizedObject.GetComponent() == tableBase.Columns[j]) {
						SolidBrush brush = new SolidBrush(Color.Blue);
            graphics.FillRectangle(brush, ((DesignObject.GetComponent().Left + cellLeft + columnWidth) * scaleX) - 2, (DesignObject.GetComponent().Top * scaleY), 4, DesignObject.GetComponent().Height * scaleY);
          }

          // Offsets are written before the span check, so cells hidden inside a span get them too.
          tableCell.Left = cellLeft;
          tableCell.Top = left;

					if (!tableBase.IsInsideSpan(tableCell) &&
							(!tableBase.IsPrinting || tableCell.Printable)) {
             callback(graphics, scaleX, scaleY, cell, i, j);
          }

          cellLeft += columnWidth;
        }

        left += height;
      }
		}

		/// <summary>
		/// Mirrored traversal for right-to-left layout: columns run from last to first while
		/// cellLeft grows from zero. With widths 30, 40 and 50, column 2 gets 0, column 1 gets 50
		/// and column 0 gets 90. Offsets are set and advanced only for painted cells, and no resize
		/// guide is drawn.
		/// </summary>
		private void ForEachCellRightToLeft(Graphics graphics, float scaleX, float scaleY, CellPaintCallback callback) {
      TableBase tableBase = (TableBase) DesignObject.GetComponent();
			float rowTop = 0f;
			for (int i = 0; i < tableBase.Rows.Count; i++) {
        float cellLeft = 0f;
        float rowHeight = tableBase.Rows[i].Height;
				for (int j = tableBase.Columns.Count - 1; j >= 0; j--) {
          TableCell tableCell = tableBase[j, i];
          TableCellView cell = GetCell(i, j);
					bool hasColSpan = false;
          if (tableCell.ColSpan > 1) {
            hasColSpan = true;
          }

          float columnWidth = tableBase.Columns[j].Width;

					if (!tableBase.IsInsideSpan(tableCell) &&
							(!tableBase.IsPrinting || tableCell.Printable)) {
            tableCell.Left = cellLeft;
            tableCell.Top = rowTop;
						callback(graphics, scaleX, scaleY, cell, i, j);
						// A spanning cell moves the offset by the widths of all the columns it spans.
						// Two columns of 30 and 40 with span 2 advance by 70.
						if (hasColSpan) {
              columnWidth = tableCell.Width;
            }

            cellLeft += columnWidth;
          }
        }

        rowTop += rowHeight;
	    }
		}

		/// <summary>
		/// Draws a dotted gray line on each cell edge that no border covers, so borderless cells
		/// stay visible in the designer. An inner edge is drawn only when neither this cell nor its
		/// neighbour has a border on it; an outer edge also needs the table border to be absent
		/// there.
		/// </summary>
		private void DrawCellGrid(Graphics graphics, float scaleX, float scaleY, TableCellView cell, int rowIndex, int columnIndex) {
			TableCell tableCell = cell.GetComponent() as TableCell;
			TableObject tableObject = this.DesignObject.GetComponent() as TableObject;
			Pen pen = new Pen(Color.Gray, 1f);
			pen.DashStyle = DashStyle.Dot;
			float cellLeft = this.DesignObject.GetComponent().Left + tableCell.Left;
			float cellTop = this.DesignObject.GetComponent().Top + tableCell.Top;
			float width = tableCell.Width;
			float height = tableCell.Height;
			float x = cellLeft * scaleX;
			float y = cellTop * scaleY;
			float scaledWidth = width * scaleX;
			float scaledHeight = height * scaleY;
			bool drawTop = false;
			bool drawLeft = false;
			bool drawRight = false;
			bool drawBottom = false;

			// Top and left edges are drawn only on the first row and column; each inner edge is
			// drawn once, as the right or bottom edge of the cell before it.
			if ((tableCell.Border.Lines & BorderLines.Top) == BorderLines.None &&
					rowIndex == 0 &&
					(tableObject.Border.Lines & BorderLines.Top) == BorderLines.None) {
				drawTop = true;
			}

      if ((tableCell.Border.Lines & BorderLines.Left) == BorderLines.None &&
          columnIndex == 0 &&
          (tableObject.Border.Lines & BorderLines.Left) == BorderLines.None) {
        drawLeft = true;
      }

      if ((tableCell.Border.Lines & BorderLines.Right) == BorderLines.None) {
        if (columnIndex < tableObject.ColumnCount - 1) {
          TableCell nextCell = this.GetCell(rowIndex, columnIndex + 1).GetComponent() as TableCell;
          if ((nextCell.Border.Lines & BorderLines.Left) == BorderLines.None) {
            drawRight = true;
          }
        } else if ((tableObject.Border.Lines & BorderLines.Right) == BorderLines.None) {
          drawRight = true;
        }
      }

      if ((tableCell.Border.Lines & BorderLines.Bottom) == BorderLines.None) {
        if (rowIndex < tableObject.RowCount - 1) {
          TableCell belowCell = this.GetCell(rowIndex + 1, columnIndex).GetComponent() as TableCell;
          if ((belowCell.Border.Lines & BorderLines.Top) == BorderLines.None) {
            drawBottom = true;
          }
        } else if ((tableObject.Border.Lines & BorderLines.Bottom) == BorderLines.None) {
          drawBottom = true;
        }
      }

			if (drawTop) {
        graphics.DrawLine(pen, x, y, x + scaledWidth, y);
      }

			if (drawLeft) {
        graphics.DrawLine(pen, x, y, x, y + scaledHeight);
      }

			if (drawRight) {
        graphics.DrawLine(pen, x + scaledWidth, y, x + scaledWidth, y + scaledHeight);
      }

			if (drawBottom) {
        graphics.DrawLine(pen, x, y + scaledHeight, x + scaledWidth, y + scaledHeight);
      }
    }

		/// <summary>
		/// Left-to-right grid painting; Draw picks this or the right-to-left variant from
		/// Config.RightToLeft.
		/// </summary>
		private void DrawGrid(Graphics graphics, float scaleX, float scaleY) {
			ForEachCell(graphics, scaleX, scaleY, new CellPaintCallback(this.DrawCellGrid));
		}

		private void DrawGridRightToLeft(Graphics graphics, float scaleX, float scaleY) {
			ForEachCellRightToLeft(graphics, scaleX, scaleY, new CellPaintCallback(this.DrawCellGrid));
		}


    /// <summary>
    /// Sets the table size from a width x and height y measured from its current top-left. Both
    /// corners are adjusted by the parent, the bottom-right is snapped when forView, the bottom is
    /// clamped to the band height, and each side is kept at least 1 unit; for example x = 0 gives
    /// width 1. Always returns true.
    /// </summary>
    protected override bool ApplyResizeBounds(float x, float y, bool forView, bool snap) {
      float left = this.DesignObject.GetComponent().Left;
      float top = this.DesignObject.GetComponent().Top;
      float right = this.DesignObject.GetComponent().Left + x;
      float bottom = this.DesignObject.GetComponent().Top + y;

      DesignSurface surface = this.DesignObject.GetSurface();
      this.DesignObject.GetParent().AdjustPosition(ref left, ref top);
      this.DesignObject.GetParent().AdjustPosition(ref right, ref bottom);
      if (forView) {
        SnapHelper.GetInstance().Snap(surface, true, ref right, ref bottom);
      }

      BandNode page = this.DesignObject.GetNode();
      if (bottom > page.GetBand().Height) {
        bottom = page.GetBand().Height;
      }

      if (right - left <= 0f) {
        right = left + 1;
      }

      if (bottom - top <= 0f) {
        bottom = top + 1;
      }

      TableDesigner table =  (TableDesigner) this.DesignObject;
      table.SetSize(right - left, bottom - top);
      return true;
    }

    /// <summary>
    /// Paints on top of the base drawing: the dotted grid, then either the selection squares or the
    /// handles, then the move icon. dx and dy are the view pixels per table unit, taken from how
    /// the matrix maps a one-unit step, and every later position is scaled by them.
    /// </summary>
    public override void Draw(Matrix matrix, Graphics graphics) {
	    base.Draw(matrix, graphics);
	    
      DesignSurface surface = this.DesignObject.GetSurface();
      float left = this.DesignObject.GetComponent().Left;
      float top = this.DesignObject.GetComponent().Top;
      float width = this.DesignObject.GetComponent().Width;
      float height = this.DesignObject.GetComponent().Height;

      PointF[] points = new PointF[]
      {
        new PointF(left, top),
        new PointF(left + 1, top + 1)
      };

	  	matrix.TransformPoints(points);
		  float dx = (points[1].X - points[0].X);
		  float dy = (points[1].Y - points[0].Y);
	  	TableBase tableBase = (TableBase) this.DesignObject.GetComponent();
		  // A table with no rows or no columns gets no grid, squares or icon.
		  if (tableBase.ColumnCount == 0 || tableBase.RowCount == 0) {
        return;
      }

	if (FastReport.Utils.Config.RightToLeft) {
        DrawGridRightToLeft(graphics, dx, dy);
	} else {
            DrawGrid(graphics, dx, dy);
	}

      TableDesigner table = this.DesignObject as TableDesigner;
      ReadOnlyCollection<IReportComponent> selectedObjects = surface.GetSelectedObjects();
      // When the first selected object is this table or one of its children, eight black 10-pixel
      // squares are drawn, centred on the four corners and the four edge midpoints.
      if (selectedObjects != null && selectedObjects.Count > 0 && (selectedObjects[0] == this.DesignObject || table.CanContain(selectedObjects[0]))) {
        graphics.FillRectangle(Brushes.Black, (int) (left * dx) - 5, (int) (top * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) ((left + width) * dx) - 5, (int) (top * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) (left * dx) - 5, (int) ((top + height) * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) ((left + width) * dx) - 5, (int) ((top + height) * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) (left * dx) - 5, (int) ((top + height * 0.5f) * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) ((left + width * 0.5f) * dx) - 5, (int) (top * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) ((left + width) * dx) - 5, (int) ((top + height * 0.5f) * dy) - 5, 10, 10);
        graphics.FillRectangle(Brushes.Black, (int) ((left + width * 0.5f) * dx) - 5, (int) ((top + height) * dy) - 5, 10, 10);
      } else if (selectedObjects != null && selectedObjects.Count > 0 && selectedObjects.Contains(this.DesignObject)) {
        //если происходит множественное выделение таблиц, то рисуем только кнопкой конструктора для перемещения таблицы, без маркеров
        this.DrawHandles(graphics, left, top, width, height, dx, dy);
      }

      // The condition holds when the first selected object is this table, when the selection
      // contains this table, or when the first selected object is a child. The icon is drawn
      // exactly where HitTest looks for the Move zone.
      if (selectedObjects != null && selectedObjects.Count > 0 && (!(selectedObjects[0] != this.DesignObject && !this.DesignObject.GetSurface().GetSelectedObjects().Contains(this.DesignObject)) || table.CanContain(selectedObjects[0]))) {
        graphics.DrawImage(moveImage, (int) ((left + 10) * dx), (int) (top * dy) - 5, (int) GetIconSize(), (int) GetIconSize());
      }
    }
		#endregion
	}

}
