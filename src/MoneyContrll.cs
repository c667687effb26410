using UnityEngine;

/// <summary>
/// The coins of the end panel: they run while EndMenu counts the score up, and End stops them.
/// </summary>
public class MoneyContrll : MonoBehaviour
{
  public GameObject coins;//монетки во время подсчёта

  public void End()
  {
    coins.SetActive(false);
  }
}
