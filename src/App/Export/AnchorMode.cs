/*
 * Lists three int-backed anchor modes, with explicit values from 0 to 2.
 */
namespace App.Export
{
 internal enum AnchorMode : int
 {
  Fixed = 0,
  FixedRatio = 1,
  Free = 2
 }
}
