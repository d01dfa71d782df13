/*
 * Declares a container in the design tree that holds report components and band nodes and answers
 * geometry and hit-test queries. Through GetParent it links upward to another container of the
 * same kind.
 */
namespace App.Export
{
 using System.Collections.Generic;
 using global::FastReport;
 using global::App.Designer;
 using global::App.Connections;

 internal interface IDesignObject
 {
  global::FastReport.ComponentBase GetComponent();
  global::App.Designer.DesignSurface GetBounds();
  float GetOffsetLeft();
  float GetOffsetTop();
  List<IReportComponent> GetSelection();
  List<IReportComponent> GetChildren();
  List<BandNode> GetNodes();
  float GetAbsoluteLeft();
  float GetAbsoluteTop();
  bool AddObject(IReportComponent component);
  /// <summary>
  /// AddObject and Intersects each come in a one-argument form and in a form with an extra bool
  /// flag.
  /// </summary>
  bool AddObject(IReportComponent component, bool flag);
  bool Intersects(IReportComponent component);
  bool Intersects(IReportComponent component, bool flag);
  void AddChildBand(BandNode band);
  bool RemoveNode(BandNode band);
  IDesignObject GetParent();
  /// <summary>
  /// Both position methods take x and y by ref, so implementations change the caller's coordinates
  /// in place rather than returning new ones.
  /// </summary>
  void AdjustPosition(ref float x, ref float y);
  void ScalePosition(ref float x, ref float y);
  bool ContainsPoint(float x, float y);
  bool ContainsRect(float left, float top, float width, float height);
  IReportComponent FindComponent(global::App.Designer.TaggedMouseEventArgs e);
  bool CanSelect(global::App.Designer.TaggedMouseEventArgs e);
  bool CanMove(global::App.Designer.TaggedMouseEventArgs e);
  bool CanResize(global::App.Designer.TaggedMouseEventArgs e);
  string GetDisplayName();
  bool CanAdopt(IReportComponent component);
 }
}
