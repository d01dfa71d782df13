/*
 * Declares a contract for objects that hand out a single FastReport component.
 */
namespace App.Designer
{
 using global::FastReport;
 internal interface IComponentHost
 {
  global::FastReport.ComponentBase GetComponent();
 }
}
