/*
 * Declares the per-object contract the designer uses for a report component. It covers geometry
 * and band placement, rendering through a transform, and state flags such as visible, locked or
 * resizable. It also carries style properties. The component links to its container through
 * GetParent and SetParent, and to a canvas through GetCanvas.
 */
namespace App.Export
{
 using System.Drawing;
 using System.Drawing.Drawing2D;
 using global::App.Connections;
 using global::FastReport;
 using global::FastReport.Format;

 internal interface IReportComponent
 {
  /// <summary>
  /// GetSurface, GetBounds and GetDesigner all return a DesignSurface, and the interface itself
  /// draws no further line between them.
  /// </summary>
  global::App.Designer.DesignSurface GetSurface();
  global::App.Designer.DesignSurface GetBounds();
  global::App.Designer.DesignSurface GetDesigner();
  ComponentBase GetComponent();
  void Render(Matrix matrix, Graphics graphics);
  IDesignCanvas GetCanvas();
  void AddNode(BandNode band);
  ReportPageAdapter GetNodeList();
  BandNode GetNode();
  IDesignObject GetParent();
  void SetParent(IDesignObject parent);
  float GetBandLeft();
  float GetBandTop();
  void SetBandLeft(float value);
  void SetBandTop(float value);
  bool IsVisible();
  bool IsLocked();
  bool IsPrintable();
  bool IsExportable();
  bool IsSelectable();
  bool IsResizable();
  float GetLeft();
  float GetTop();
  string GetDisplayName();
  global::App.Designer.ColumnMenu GetContextMenu();
  global::App.Designer.SnapHelper.MemorySerializer GetSerializer();
  bool Edit();
  /// <summary>
  /// Font and both alignments come as paired getters and setters with no Has check in front.
  /// </summary>
  Font GetFont();
  void SetFont(Font font);
  bool IsFilled();
  bool IsOutlined();
  HorzAlign GetHorzAlign();
  VertAlign GetVertAlign();
  void SetHorzAlign(HorzAlign value);
  void SetVertAlign(VertAlign value);
  bool IsWordWrap();
  bool CanContain(IReportComponent component);
  /// <summary>
  /// Optional style properties come as a Has check followed by a getter and setter, for conditions,
  /// fill and format alike.
  /// </summary>
  bool HasConditions();
  ConditionCollection GetConditions();
  void SetConditions(ConditionCollection conditions);
  bool HasFill();
  FillBase GetFill();
  void SetFill(FillBase fill);
  bool HasFormat();
  FormatBase GetFormat();
  void SetFormat(FormatBase format);
  void SetRotation(float value);
  bool MatchesName(string name);
  bool IsClipped();
  void SetName(string name);
  string GetText();
 }
}
