/*
 * Declares the drawing surface that a designer drives with mouse and key input, drawing and
 * selection queries. OnMouseDown, OnMouseUp and OnMouseMove take tagged mouse events and return a
 * bool. Moving and resizing come as begin, step and end calls in canvas coordinates. The resize
 * calls also name the ResizeHandle being dragged. Hit testing works against handles or rectangular
 * areas.
 */
namespace App.Export
{
 using System.Drawing;
 using System.Drawing.Drawing2D;
 using global::App.Connections;
 using global::System.Windows.Forms;

 internal interface IDesignCanvas
 {
  bool AllowsDrop(global::App.Designer.TaggedMouseEventArgs e);
  bool OnMouseDown(global::App.Designer.TaggedMouseEventArgs e);
  bool OnMouseUp(global::App.Designer.TaggedMouseEventArgs e);
  bool AllowsLink(global::App.Designer.TaggedMouseEventArgs e);
  bool OnMouseMove(global::App.Designer.TaggedMouseEventArgs e);
  void Draw(Matrix matrix, Graphics graphics);
  bool IsDirty();
  float GetScale();
  float GetZoom();
  ResizeHandle HitTestHandle(float x, float y, bool flag);
  bool IsOverHandle(float x, float y, bool flag);
  bool IntersectsArea(float left, float top, float width, float height, bool flag);
  void BeginMove(float x, float y, bool flag);
  void MoveTo(float x, float y, bool flag, bool flag2);
  void EndMove(float x, float y, bool flag);
  void ResizeItem(BandNode band, float x, float y);
  void BeginResize(ResizeHandle handle, float x, float y, bool flag);
  void ResizeTo(ResizeHandle handle, float x, float y, bool flag);
  void EndResize(ResizeHandle handle, float x, float y, bool flag);
  bool IsEmpty();
  void ClearSelection();
  bool HasSelection();
  bool IsInSelection(global::App.Designer.TaggedMouseEventArgs e);
  void OnKeyDown(KeyEventArgs e);
  void OnKeyUp(KeyEventArgs e);
  void OnKeyPress(KeyPressEventArgs e);
  bool ProcessCommandKey(ref Message msg, Keys keyData);
  /// <summary>
  /// Overloads the tagged OnMouseDown with a raw MouseEventArgs form that returns nothing.
  /// </summary>
  void OnMouseDown(MouseEventArgs e);
  /// <summary>
  /// handled is passed by ref, so an implementation can set it for the caller alongside the bool
  /// result.
  /// </summary>
  bool TryAttach(IDesignObject target, float x, float y, ref bool handled);
  ResizeHandle GetActiveHandle();
 }
}
