using UnityEngine;
using UnityEngine.UI;

#region 枚举类
/// <summary>
/// 玩家枚举类 0:Player1 1:Player2
/// </summary>
public enum Actor
{
    Player1,
    Player2,
}
#endregion



#region 英雄类
/// <summary>
/// 英雄分别
/// </summary>
public struct HeroDistinction
{
    /// <summary>
    /// 英雄牌种类 0：泰坦 1：神话牌
    /// </summary>
    public int cardType;
    /// <summary>
    /// 所属玩家:1 、 2
    /// </summary>
    public int playerNumber;
    /// <summary>
    /// 哪个小人 ： 1、2
    /// </summary>
    public int symbol;
    //由于神话牌是不固定的，所以需要将技能characteristic赋予英雄；
    /// <summary>
    /// 技能种类 
    /// </summary>
    public int skillType;
}
/// <summary>
/// 英雄状态
/// </summary>
public enum HeroState
{
    /// <summary>
    /// Same stages as the player cases of gridState, without the empty-cell and floor-only values.
    /// </summary>
    playerInClearing, playerInOneFloor, playerInTwoFloor, playerInThreeFloor
}
#endregion
#region 网格类
/// <summary>
/// 坐标
/// </summary>
public struct coordinates
{
    public int X;
    public int Z;
}
/// <summary>
///格子状态 节点
/// </summary>
public enum gridState
{
    /// <summary>
    /// The first five values are built levels of an empty cell. The player cases mark a cell
    /// holding a hero, and a win needs playerInThreeFloor.
    /// </summary>
    clearing, oneFloor, twoFloor, threeFloor, fourFloor, playerInClearing, playerInOneFloor, playerInTwoFloor, playerInThreeFloor
}
#endregion
