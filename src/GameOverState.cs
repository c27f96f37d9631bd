/*
 * Two end-of-game outcomes; sucess is the default zero value.
 */
using UnityEngine;

public enum GameOverState
{
  sucess,
  Fail
}
