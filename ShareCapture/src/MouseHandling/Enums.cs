/*
 * Declares enums for mouse buttons, a single-value click state and wheel directions.
 */
namespace ShareCapture.MouseHandling
{
  public enum DIMouseButtons
  {
    Left,
    Right,
    Wheel
  }

  public enum DIMouseClicked
  {
    False,
  }

  public enum DIWheelDirections
  {
    Up,
    Down,
    Idle
  }
}
