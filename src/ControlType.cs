/// <summary>
/// Three control modes; as an enum, accelorometer has underlying value zero.
/// </summary>
public enum ControlType
{
  accelorometer,
  steering,
  buttonsControl
}
