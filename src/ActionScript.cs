using UnityEngine;

/// <summary>
/// 回合：当前是哪个玩家的回合。Each new game scene starts with player one's placement.
/// </summary>
public class ActionScript : MonoBehaviour
{
    public static ActionScript Instance;
    public Actor actor = Actor.Player1;

    void Awake()
    {
        Instance = this;
    }
}
