using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄类
/// </summary>
public abstract class HeroClass : MonoBehaviour
{
    /// <summary>
    /// 英雄特征
    /// </summary>
    protected HeroDistinction distinction;



    /// <summary>
    /// 当前状态 位于地面 一楼 二楼 还是 三楼
    /// </summary>
    protected HeroState state;



    /// <summary>
    /// 自身当前情况下可以进行的活动 用于判断此时自身是否可以授权
    /// </summary>
    bool isYourTime = false;
    /// <summary>
    /// Checked before the hero accepts input; only the side whose turn it is should have this set.
    /// </summary>
    public bool IsYourTime
    {
        get
        {
            return isYourTime;
        }

        set
        {
            isYourTime = value;
        }
    }



    /// <summary>
    /// 自身是否游戏已结束
    /// </summary>
    bool isEnd = false;
    /// <summary>
    /// Once set, the hero should take no further turns for the rest of the match.
    /// </summary>
    public bool IsEnd
    {
        get
        {
            return isEnd;
        }

        set
        {
            isEnd = value;
        }
    }


    /// <summary>
    /// 访问的目标
    /// </summary>
    protected bool isClickPlayer = false;//辅助变量 防止多次点击角色时 多条激光同时射向移动地 可以同时选中多个 一般用于选中角色后
    protected bool isMove = false;//移动
    protected bool isBuild = false;//建造
    /// <summary>
    /// A move needs only this position, but a build needs the target object itself, so both kinds
    /// of target are kept.
    /// </summary>
    protected Vector3 targetPos;//待达目标 移动点仅需其v3坐标 而建造点需知道其对象
    protected GameObject movetargeObject;//移动物体
    protected GameObject buidtargeObject;//建造物体
    protected Vector3 buildTarget;//建造目标
    /// <summary>
    /// 当前所在格子
    /// </summary>
    protected GameObject nowNode;
    protected Color moveColor;//待选中格子高亮颜色
    protected Color buildColor;
    /// <summary>
    /// Holds the cells the ray can reach, which are highlighted in moveColor or buildColor and
    /// cleared again by CloseGrid.
    /// </summary>
    protected GameObject[] actAreaArr;//射线可达区域放置处
    protected List<GameObject> actAreaList;//射线可达格子的List

    /// <summary>
    /// 是否在移动
    /// </summary>
    protected bool inMove;




    /// <summary>
    /// 射出射线
    /// </summary>
    public abstract void SendRay();
    /// <summary>
    /// 关闭所有高亮格子
    /// 有时候仅仅需要关闭格子 而不改变 授权权限 何时关闭
    /// </summary>
    public abstract void CloseGrid();
    /// <summary>
    /// 角色互动:移动
    /// </summary>
    public abstract void Move(Vector3 target);
    /// <summary>
    /// 角色互动:建造
    /// </summary>
    public abstract void Build();
    /// <summary>
    /// 技能
    /// </summary>
    public abstract void Skill();
    /// <summary>
    /// 胜利检查
    /// </summary>
    public abstract bool Win();


}
