/*
 * Five truck colour choices; as an enum, red is the default zero.
 */
using UnityEngine;

public enum TruckColor
{
  red,
  blue,
  lightBlue,
  yellow,
  green
}
