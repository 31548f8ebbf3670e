/*
 * Plain holder pairing a height value with its unit-of-measure string.
 */
namespace Gml {
  public sealed class MeasuredHeight {
    public string Uom;
    public double Value;
  }
}
