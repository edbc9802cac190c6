using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Contract for a hero: Move and Win run as coroutines, while Build is a plain call that takes the
/// grid's current state.
/// </summary>
public abstract class ABHero : MonoBehaviour
{
    /// <summary>
    /// 移动
    /// </summary>
    public abstract IEnumerator Move(GameObject target);
    /// <summary>
    /// 建造
    /// </summary>
    public abstract void Build(GameObject target, gridState state);
    /// <summary>
    /// 判断胜利
    /// </summary>
    public abstract IEnumerator Win();
}
