/*
 * Declares the interaction-handler contract and the resize handles that design canvases report.
 * IInteractionHandler takes tagged mouse events in begin, update and end calls. It also takes raw
 * mouse and key input, painting through a transform matrix, help text and cancellation.
 */
namespace App.Export
{
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using global::System.Windows.Forms;

  internal interface IInteractionHandler
  {      
   void BeginInteraction(global::App.Designer.TaggedMouseEventArgs e);
   void EndInteraction(global::App.Designer.TaggedMouseEventArgs e);
   void UpdateInteraction(global::App.Designer.TaggedMouseEventArgs e);
   void HandleMouseDown(MouseEventArgs e);
   string GetHelpText();
   void Cancel();
   void Paint(global::System.Drawing.Drawing2D.Matrix matrix, global::System.Drawing.Graphics graphics);
   void HandleKeyDown(KeyEventArgs e);
   void HandleKeyUp(KeyEventArgs e);
   void HandleKeyPress(KeyPressEventArgs e);
   bool ProcessCommandKey(ref Message msg, Keys keyData);
  }
  internal enum ResizeHandle
  {
   Left,
   LeftEdge,
   Right,
   RightEdge,
   Top,
   TopEdge,
   Bottom,
   BottomEdge,
   Center,
   TopLeft,
   /// <summary>
   /// None is not a separate value but an alias of Left, both being 0. Any check against None also
   /// matches Left, and the default ResizeHandle counts as both.
   /// </summary>
   None = Left
  }
}
